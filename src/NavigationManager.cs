/*
 * Tracks a paged window over a counted result set and reports each move through a callback. The
 * host sets Limit as page size, Offset as first position and TotalCount, then calls
 * PrepareNavigation, which resets the position and computes the size of a short final page; the
 * page counters and NavigateTo depend on that order. Each NavigateTo step updates currentPosition_
 * and passes the new position and page size in a NavigationEventArgs to the callback given at
 * construction, which runs synchronously. NavigationEventArgs carries those two numbers plus the
 * step that produced them.
 */
using System;
using System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
  /// <summary>
  /// 
  /// </summary>
  internal class NavigationManager : INavigationSettings, INavigationInfo, INavigationManager
  {
    #region member's declaration
    /// <summary>
    /// Items on a short final page, TotalCount modulo Limit, and zero when pages divide evenly;
    /// only PrepareNavigation sets it.
    /// </summary>
    protected int tail_ = 0;
    protected int limit_ = 0;
    protected int offset_ = 0;
    protected int totalCount_ = 0;
    /// <summary>
    /// Zero-based index of the first item on the current page; PrepareNavigation starts it at
    /// Offset.
    /// </summary>
    protected int currentPosition_ = 0;
    /// <summary>
    /// Invoked with no null check, so a null callback throws on the first navigation.
    /// </summary>
    protected Action<NavigationEventArgs> navigationCallback_ = null;
    #endregion

    #region interface implementation
    /// <summary>
    /// 
    /// </summary>
    /// <param name="navigationCallback"></param>
    public NavigationManager(Action<NavigationEventArgs> navigationCallback)
    {
      navigationCallback_ = navigationCallback;
    }
    #endregion

    #region public properties
    /// <summary>
    /// 
    /// </summary>
    public int Limit
    {
      get
      {
        return limit_;
      }
      set
      {
        limit_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public int Offset
    {
      get
      {
        return offset_;
      }
      set
      {
        offset_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public int TotalCount
    {
      get
      {
        return totalCount_;
      }
      set
      {
        totalCount_ = value;
      }
    }
    #endregion

    #region view only methods
    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    protected virtual int GetPageEnd()
    {
      // On the last page the end is the total, whether that page is short or full; e.g. 25
      // items, limit 10, position 20 gives end 25, and 20 items at position 10 give end 20.
      return IsLastPage ? totalCount_ : currentPosition_ + limit_;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    protected virtual int GetPageStart()
    {
      // Turns the zero-based position into a one-based item number; position 20 gives 21.
      return currentPosition_ + 1;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    protected virtual int GetPageIndex()
    {
      // First and last page are tested before dividing, so the last page reports PageCount even
      // when its position is not a multiple of Limit; otherwise position 10 with limit 10 gives
      // page 2.
      if (IsFirstPage)
        return 1;
      else if (IsLastPage)
        return PageCount;
      else
        return currentPosition_ / limit_ + 1;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    protected virtual int GetPageCount()
    {
      // Integer division counts full pages and a nonzero tail adds one; 25 items at limit 10 give
      // 2 + 1 = 3. It reads tail_, so the result is current only after PrepareNavigation.
      int ret = totalCount_ / limit_;
      return tail_ > 0 ? ret + 1 : ret;
    }
    #endregion

    #region INavigationInfo implementation
    /// <summary>
    /// 
    /// </summary>
    public int PageEnd
    {
      get
      {
        return GetPageEnd();
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public int PageStart
    {
      get
      {
        return GetPageStart();
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public int PageIndex
    {
      get
      {
        return GetPageIndex();
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public int PageCount
    {
      get
      {
        return GetPageCount();
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public bool IsLastPage
    {
      get
      {
        // True when the remaining items fit in one page: 25 items at position 20 with limit 10
        // leave 5, which is at most 10. With no items it is true from the start.
        return (totalCount_ - currentPosition_) <= limit_;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public bool IsFirstPage
    {
      get
      {
        // Compared with Offset rather than zero, so a nonzero Offset counts as the first page.
        return currentPosition_ == offset_;
      }
    }
    #endregion

    #region INavigationManager implementation
    /// <summary>
    /// 
    /// </summary>
    protected virtual void NavigateToCurrentPage()
    {
      // Leaves the position unchanged and reports Offset with the PREPARE step that the
      // two-argument NavigationEventArgs constructor keeps.
      navigationCallback_(new NavigationEventArgs(offset_, limit_));
    }

    /// <summary>
    /// 
    /// </summary>
    protected virtual void NavigateToLastPage()
    {
      if (tail_ > 0)
      {
        // With a tail the last page is short; 25 items with tail 5 give position 20 and page size
        // 5.
        currentPosition_ = totalCount_ - tail_;
        navigationCallback_(new NavigationEventArgs(currentPosition_, tail_, NavigationStep.LAST_PAGE));
      }
      else
      {
        // With no tail the last page is a full page; 30 items, limit 10 gives position 20. With
        // no items it stays at offset.
        currentPosition_ = Math.Max(offset_, totalCount_ - limit_);
        navigationCallback_(new NavigationEventArgs(currentPosition_, limit_, NavigationStep.LAST_PAGE));
      }
    }

    /// <summary>
    /// 
    /// </summary>
    protected virtual void NavigateToNextPage()
    {
      // The position is advanced before the bounds check, and passing the end falls through to the
      // last-page logic, which recomputes it; from 20 with 25 items, 30 is out of range, so the
      // position returns to 20.
      currentPosition_ += limit_;
      if (currentPosition_ < totalCount_)
      {
        // Reports a full Limit as page size even when fewer items remain after this position.
        navigationCallback_(new NavigationEventArgs(currentPosition_, limit_, NavigationStep.NEXT_PAGE));
      }
      else
      {
        NavigateToLastPage();
      }
    }

    /// <summary>
    /// 
    /// </summary>
    protected virtual void NavigateToFirstPage()
    {
      currentPosition_ = offset_;
      navigationCallback_(new NavigationEventArgs(currentPosition_, limit_, NavigationStep.FIRST_PAGE));
    }

    /// <summary>
    /// 
    /// </summary>
    protected virtual void NavigateToPreviousPage()
    {
      currentPosition_ = (currentPosition_ - limit_);
      // Stepping back past Offset snaps to the first page; from position 5 with offset 0 and limit
      // 10, -5 becomes 0 with step FIRST_PAGE.
      if (currentPosition_ < offset_)
      {
        NavigateToFirstPage();
      }
      else
      {
        navigationCallback_(new NavigationEventArgs(currentPosition_, limit_, NavigationStep.PREVIOUS_PAGE));
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public virtual void PrepareNavigation()
    {
      // Limit and TotalCount must already be set, and Limit must be nonzero because it is the
      // divisor here.
      currentPosition_ = offset_;
      tail_ = totalCount_ % limit_;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="step"></param>
    public virtual void NavigateTo(NavigationStep step)
    {
      // Any step without its own case, such as PREPARE, goes to NavigateToCurrentPage, which does
      // not move the position.
      switch (step)
      {
        case NavigationStep.FIRST_PAGE:
          NavigateToFirstPage();
          break;
        case NavigationStep.PREVIOUS_PAGE:
          NavigateToPreviousPage();
          break;
        case NavigationStep.NEXT_PAGE:
          NavigateToNextPage();
          break;
        case NavigationStep.LAST_PAGE:
          NavigateToLastPage();
          break;
        default:
          NavigateToCurrentPage();
          break;
      }
    }
    #endregion
  }
  
  /// <summary>
  /// 
  /// </summary>
  internal class NavigationEventArgs : EventArgs
  {
    #region member's declaration
    private int position_ = 0;
    private int pageSize_ = 0;
    /// <summary>
    /// Stays PREPARE when the two-argument constructor is used.
    /// </summary>
    private NavigationStep step_ = NavigationStep.PREPARE;
    #endregion

    #region interface implementation
    /// <summary>
    /// 
    /// </summary>
    /// <param name="position"></param>
    /// <param name="pageSize"></param>
    public NavigationEventArgs(int position, int pageSize)
    {
      position_ = position;
      pageSize_ = pageSize;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="position"></param>
    /// <param name="pageSize"></param>
    /// <param name="step"></param>
    public NavigationEventArgs(int position, int pageSize, NavigationStep step) 
      : this(position, pageSize)
    {
      step_ = step;
    }
    #endregion

    #region public properties

    /// <summary>
    /// 
    /// </summary>
    public int Position
    {
      get
      {
        return position_;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public int PageSize
    {
      get
      {
        return pageSize_;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public NavigationStep Step
    {
      get
      {
        return step_;
      }
    }
    #endregion
  }
}
