/*
 * Provides a tool strip with first, previous, next and last buttons around a text label, driven by
 * a NavigationManager. A button click asks the manager to move, the manager's callback raises the
 * public Navigation event synchronously with the new position and page size, and only then are the
 * buttons enabled or disabled from IsFirstPage and IsLastPage. The host configures paging through
 * NavigationSettings, prepares it through NavigationManager and switches the buttons on with
 * NavigationEnabled; all three interface properties return the same manager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace IXRARIO.Expert.Remote
{
  /// <summary>
  /// 
  /// </summary>
  internal class ToolStripNavigator : ToolStrip
  {
    #region image resources
    //Define image resource`s
    public const string moveFirstImageData_ =
      "iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADrwAAA68AZW8ckkAAAEqSURB"
      + "VDhPYxg8oHDW8/9NC57/z5z4+D9UCAOEtz/AKceQO/PZ/1VH3v/HpSi++8H/4IZruA3ImPL0/8J9H7Aqiu95+H/p/v///asv4DYgoefJ/2lb3mMoimi/D9acOev/f6/S"
      + "E7gNiOx69L939QcURaGt98CaW9cBbe/8+98l/wBuAwKbH/6vm/8Orii45e7/RXv//+8Aas6Y8/O/Xd3P//YZ23Eb4FF1/3/+tDcoiuyKb/9Pn/P7v3/Xt/86he/+WySs"
      + "x22Afend/9mTX2Mo0k85/9+k6MV/laxP/40jl+E2wCLvzv/U/tdYFRkknfgvm/b1v27wPNwGGGbd/h/W8hKnIv3Uy/81fKfhNkAn7cZ/v+qHeBWpeEzAbYBT7pX/IAV4"
      + "FQ1CwMAAAPB2wKul5ZpwAAAAAElFTkSuQmCC";

    /// <summary>
    /// Base64 text; InitializeButton decodes each of these four constants into one button's image.
    /// </summary>
    public const string movePreviousImageData_ =
      "iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADrwAAA68AZW8ckkAAAC2SURB"
      + "VDhPYxg6ILz9wX8ok3QQ3/3gf3DDNfIMiO95+H/p/v///asvkG5ARPt9sObMWf//e5WeIM2A0NZ7YM2t64C2d/7975J/gHgDglvu/l+09///DqDmjDk//9vV/fxvn7"
      + "GdNBfYFd/+nz7n93//rm//dQrf/bdIWE96GOinnP9vUvTiv0rWp//GkctINwAEDJJO/JdN+/pfN3geeQaAgH7q5f8avtPINwAEVDwmUGbAYAUMDADQFGCYBLpQVQ"
      + "AAAABJRU5ErkJggg==";

    public const string moveNextImageData_ =
      "iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADrwAAA68AZW8ckkAAACjSURB"
      + "VDhPYxh8oHDW8/9QJnkgd+az/wnd98g3JGPK0//z9v/+n9B1hzxDEnqe/J+979f/zq1//7uVXibdkMiuR/+nbPv1v2Tp3/8J0//+t8k9S5ohgc0P/7eufQ/WbFzy"
      + "5b909LX/xpHLiDfEo+r+/5K57+CaFV16SHOBfend/4Etz8jTDAIWeXf+2xRcIU8zCBhm3SZfMwjopN0gX/NQBAwMAKB+X6AHNEI4AAAAAElFTkSuQmCC";

    public const string moveLastImageData_ =
      "iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADrwAAA68AZW8ckkAAAEsSURB"
      + "VDhPYxhcoHDW8/9QJgYAyTUteP4/c+JjnGoYcmc++5/QfQ+rApDcqiPv/4e3P8BtQMaUp//n7f/9P6HrDoYikNzCfR/+Bzdcw21AQs+T/7P3/frfufXvf7fSyygK"
      + "QXLTtrz/7199AbcBkV2P/k/Z9ut/ydK//xOm//1vk3sWrhgk17v6w3+v0hO4DQhsfvi/de17sGbjki//paOv/TeOXAbWAJKrm//uv0v+AdwGeFTd/18y9x1cs6JL"
      + "D1wxSC5/2pv/9hnbcRtgX3r3f2DLMwzNIACSy578+r9FwnrcBljk3flvU3AFQzMIgORS+1/DvYQVGGbdxqoZBEByYS0v/+sGz8NtgE7aDZySIDm/6of/NXyn4TYA"
      + "H3DKvfJfxWMCGEOFBgVgYAAAvtG/s7kMTpwAAAAASUVORK5CYII=";

    #endregion

    #region member's declaration
    /// <summary>
    /// Master switch for the buttons; it is false at construction, so all four start disabled until
    /// the host sets NavigationEnabled.
    /// </summary>
    private bool navigationEnabled_ = false;
    private ToolStripButton moveFirstButton_ = null;
    private ToolStripButton movePreviousButton_ = null;
    private ToolStripButton moveNextButton_ = null;
    private ToolStripButton moveLastButton_ = null;
    private ToolStripStatusLabel navigationLabel_ = null;
    /// <summary>
    /// Backing delegate for the Navigation event, kept private so OnNavigation can invoke it; it is
    /// null while there are no subscribers.
    /// </summary>
    private EventHandler<NavigationEventArgs> navigationHandler_ = null;
    private NavigationManager navigationManager_ = null;
    #endregion

    #region private method's implementation
    /// <summary>
    /// 
    /// </summary>
    private void RefreshNavigationButtons()
    {
      // First and previous share one condition, as do next and last. At construction every count
      // is zero, so IsFirstPage and IsLastPage both hold and all four buttons would stay disabled
      // even if enabled.
      moveFirstButton_.Enabled = navigationEnabled_ && !navigationManager_.IsFirstPage;
      movePreviousButton_.Enabled = navigationEnabled_ && !navigationManager_.IsFirstPage;
      moveNextButton_.Enabled = navigationEnabled_ && !navigationManager_.IsLastPage;
      moveLastButton_.Enabled = navigationEnabled_ && !navigationManager_.IsLastPage;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="args"></param>
    private void OnNavigation(NavigationEventArgs args)
    {
      // With no subscribers the delegate is null, and invoking it would throw.
      if (ReferenceEquals(navigationHandler_, null))
        return;
      // The tool strip, not the manager, is passed as sender.
      navigationHandler_(this, args);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void moveFirstButton_Click(Object sender, EventArgs args)
    {
      // The manager raises Navigation before this call returns, so handlers run while the buttons
      // still show the previous page's state.
      navigationManager_.NavigateTo(NavigationStep.FIRST_PAGE);
      RefreshNavigationButtons();
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void movePreviousButton_Click(Object sender, EventArgs args)
    {
      // Stepping back below Offset makes the manager report FIRST_PAGE instead, so subscribers may
      // see that step after this click.
      navigationManager_.NavigateTo(NavigationStep.PREVIOUS_PAGE);
      RefreshNavigationButtons();
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void moveNextButton_Click(Object sender, EventArgs args)
    {
      // Moving past the end is turned into LAST_PAGE by the manager, so subscribers may see that
      // step instead of NEXT_PAGE.
      navigationManager_.NavigateTo(NavigationStep.NEXT_PAGE);
      RefreshNavigationButtons();
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void moveLastButton_Click(Object sender, EventArgs args)
    {
      // The refresh after this move leaves next and last disabled, since IsLastPage now holds.
      navigationManager_.NavigateTo(NavigationStep.LAST_PAGE);
      RefreshNavigationButtons();
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="imageData"></param>
    /// <param name="clickHandler"></param>
    /// <returns></returns>
    private ToolStripButton InitializeButton(string imageData, EventHandler clickHandler)
    {
      // The stream stays open: Image.FromStream needs it for the image's lifetime.
      // Passing null as text gives an image-only button.
      return new ToolStripButton(null, Image.FromStream(new MemoryStream(Convert.FromBase64String(imageData))), clickHandler);
    }

    /// <summary>
    /// 
    /// </summary>
    private void InitializeComponent()
    {
      //Instantiate subcomponents
      moveFirstButton_ = InitializeButton(moveFirstImageData_, new EventHandler(moveFirstButton_Click));
      movePreviousButton_ = InitializeButton(movePreviousImageData_, new EventHandler(movePreviousButton_Click));
      moveNextButton_ = InitializeButton(moveNextImageData_, new EventHandler(moveNextButton_Click));
      moveLastButton_ = InitializeButton(moveLastImageData_, new EventHandler(moveLastButton_Click));
      navigationLabel_ = new ToolStripStatusLabel("navigationText");

      //Setup UI group
      GripStyle = ToolStripGripStyle.Hidden;
      RenderMode = ToolStripRenderMode.System;
      Items.AddRange(new ToolStripItem[]{
        moveFirstButton_, movePreviousButton_, 
        navigationLabel_,
        moveNextButton_, moveLastButton_});
    }
    #endregion

    #region public event's definition
    /// <summary>
    /// 
    /// </summary>
    public event EventHandler<NavigationEventArgs> Navigation
    {
      add
      {
        // Custom accessors keep the delegate in navigationHandler_; adding the same handler twice
        // makes it run twice.
        navigationHandler_ += value;
      }
      remove
      {
        navigationHandler_ -= value;
      }
    }
    #endregion

    #region interface implementation
    /// <summary>
    /// 
    /// </summary>
    public ToolStripNavigator()
    {
      // Must run first: the refresh below dereferences the buttons, and it also needs the manager
      // created just before it.
      InitializeComponent();

      //Setup navigation manager
      navigationManager_ = new NavigationManager(OnNavigation);
      RefreshNavigationButtons();
    }
    #endregion

    #region public property's definition
    /// <summary>
    /// 
    /// </summary>
    public string NavigationText
    {
      get
      {
        return navigationLabel_.Text;
      }
      set
      {
        // Only the label text changes; the paging numbers are not put into it here, so the host
        // formats it, for example from NavigationInfo.
        navigationLabel_.Text = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public bool NavigationTextVisible
    {
      get
      {
        return navigationLabel_.Visible;
      }
      set
      {
        navigationLabel_.Visible = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public bool NavigationEnabled
    {
      get
      {
        return navigationEnabled_;
      }
      set
      {
        // Refreshing at once makes the buttons match the current page whenever navigation is
        // switched on or off.
        navigationEnabled_ = value;
        RefreshNavigationButtons();
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public INavigationSettings NavigationSettings
    {
      get
      {
        // The same object as NavigationInfo and NavigationManager, seen through a narrower
        // interface.
        return navigationManager_;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public INavigationInfo NavigationInfo
    {
      get
      {
        return navigationManager_;
      }
    }  

    /// <summary>
    /// 
    /// </summary>
    public INavigationManager NavigationManager
    {
      get
      {
        return navigationManager_;
      }
    }
    #endregion
  }
}
