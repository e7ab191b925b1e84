/*
 * Makes one shared property collection reachable through a singleton holder and defines typed
 * properties whose untyped Value is converted on every write. The holder's static constructor
 * registers the factory that wraps the collection passed to initialization, and GetInstance hands
 * that collection back. GlobalProperty<T> sends each write through its subclass's ConvertValue,
 * and ExitProperty is the boolean case.
 */
using System;
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
  /// <summary>
  /// 
  /// </summary>
  internal class GlobalPropertiesHolder : Singleton<GlobalPropertiesHolder, IGlobalPropertyCollection, IGlobalPropertyCollection>
  {
    #region real Singleton implementation

    #region static constructor's method
    /// <summary>
    /// 
    /// </summary>
    static GlobalPropertiesHolder()
    {
      // The handler attached to the inherited Initialize event is the only caller of the private
      // constructor; it hands the new holder back through the ref parameter.
      Initialize += delegate(ref Singleton<IGlobalPropertyCollection> instance, IGlobalPropertyCollection properties)
      {
        instance = new GlobalPropertiesHolder(properties);
      };
    }
    #endregion

    #region overrides methods
    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    protected override IGlobalPropertyCollection GetInstance()
    {
      // Returns the wrapped collection rather than the holder itself; it is null only if the
      // holder was built with null.
      return properties_;
    }
    #endregion
    #endregion

    #region member's declaration
    IGlobalPropertyCollection properties_ = null;
    #endregion

    #region private constructor implemented
    /// <summary>
    /// 
    /// </summary>
    /// <param name="properties"></param>
    private GlobalPropertiesHolder(IGlobalPropertyCollection properties)
    {
      properties_ = properties;
    }
    #endregion
  }

  /// <summary>
  /// 
  /// </summary>
  /// <typeparam name="T"></typeparam>
  internal abstract class GlobalProperty<T> : SimpleNotifyPropertyChanged<T>, IGlobalProperty
  {
    #region abstaract methods definition
    /// <summary>
    /// 
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    protected abstract T ConvertValue(object value);
    #endregion

    #region overrides methods
    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    protected override string GetPropertyName()
    {
      // The returned name matches the public Value property below.
      return "Value";
    }
    #endregion

    #region global properties definition
    /// <summary>
    /// 
    /// </summary>
    public object Value
    {
      get
      {
        return GetPropertyValue();
      }
      set
      {
        // ConvertValue runs before the base class sees the value, so input it rejects throws here
        // and nothing is stored.
        ResetProperty(ConvertValue(value));
      }
    }
    #endregion
  }

  /// <summary>
  /// 
  /// </summary>
  internal class ExitProperty : GlobalProperty<bool>
  {
    /// <summary>
    /// 
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    protected override bool ConvertValue(object value)
    {
      // Convert.ToBoolean maps null to false, parses "True" or "False" in any case and treats
      // nonzero numbers as true; other strings throw FormatException.
      return Convert.ToBoolean(value);
    }
  }
}
