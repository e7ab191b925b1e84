/*
 * Loads sort settings for seven comparison views (main, index, index node, occurrence, occurrence
 * refcode, relation, relation refcode) from application settings tied to this assembly's file, and
 * saves them back on disposal. Each view has a column number and separate local and server
 * descending flags, 21 values in all. The constructor reads every value through ReadOption with
 * column 1 and both flags false as defaults, the properties change only the in-memory copies, and
 * Dispose writes all 21 back through WriteOption, so changes persist only if Dispose runs.
 * EnumTypeConverter shows and parses enum values by their Description text.
 */
using System;
using System.ComponentModel;
using System.Reflection;

using System.Windows.Forms;

using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
  /// <summary>
  /// 
  /// </summary>
  internal class TTDCompareOrderingOptions : IDisposable
  {
    #region constant's definition

    /// <summary>
    /// Setting keys shared by the constructor and Dispose; renaming one after values were saved
    /// makes later reads look under a key that was never written.
    /// </summary>
    private const string mainColumnNumberName_ = "mainTTDCompareColumnNumber";
    private const string mainLocalDescendingName_ = "mainTTDCompareLocalDescending";
    private const string mainServerDescendingName_ = "mainTTDCompareServerDescending";
    private const string indexColumnNumberName_ = "indexTTDCompareColumnNumber";
    private const string indexLocalDescendingName_ = "indexTTDCompareLocalDescending";
    private const string indexServerDescendingName_ = "indexTTDCompareServerDescending";
    private const string indexNodeColumnNumberName_ = "indexNodeTTDCompareColumnNumber";
    private const string indexNodeLocalDescendingName_ = "indexNodeTTDCompareLocalDescending";
    private const string indexNodeServerDescendingName_ = "indexNodeTTDCompareServerDescending";
    private const string occurrenceColumnNumberName_ = "occurrenceTTDCompareColumnNumber";
    private const string occurrenceLocalDescendingName_ = "occurrenceTTDCompareLocalDescending";
    private const string occurrenceServerDescendingName_ = "occurrenceTTDCompareServerDescending";
    private const string occurrenceRefcodeColumnNumberName_ = "occurrenceRefcodeTTDCompareColumnNumber";
    private const string occurrenceRefcodeLocalDescendingName_ = "occurrenceRefcodeTTDCompareLocalDescending";
    private const string occurrenceRefcodeServerDescendingName_ = "occurrenceRefcodeTTDCompareServerDescending";
    private const string relationColumnNumberName_ = "relationTTDCompareColumnNumber";
    private const string relationLocalDescendingName_ = "relationTTDCompareLocalDescending";
    private const string relationServerDescendingName_ = "relationTTDCompareServerDescending";
    private const string relationRefcodeColumnNumberName_ = "relationRefcodeTTDCompareColumnNumber";
    private const string relationRefcodeLocalDescendingName_ = "relationRefcodeTTDCompareLocalDescending";
    private const string relationRefcodeServerDescendingName_ = "relationRefcodeTTDCompareServerDescending";

    #endregion

    #region member's declaration

    /// <summary>
    /// In-memory copies of the settings; the constructor overwrites these initializers, and column
    /// numbers default to 1 there.
    /// </summary>
    private int mainColumnNumber_ = 0;
    private bool mainLocalDescending_ = false;
    private bool mainServerDescending_ = false;

    private int indexColumnNumber_ = 0;
    private int indexNodeColumnNumber_ = 0;
    private bool indexLocalDescending_ = false;
    private bool indexServerDescending_ = false;
    private bool indexNodeLocalDescending_ = false;
    private bool indexNodeServerDescending_ = false;

    private int occurrenceColumnNumber_ = 0;
    private int occurrenceRefcodeColumnNumber_ = 0;
    private bool occurrenceLocalDescending_ = false;
    private bool occurrenceServerDescending_ = false;
    private bool occurrenceRefcodeLocalDescending_ = false;
    private bool occurrenceRefcodeServerDescending_ = false;

    private int relationColumnNumber_ = 0;
    private int relationRefcodeColumnNumber_ = 0;
    private bool relationLocalDescending_ = false;
    private bool relationServerDescending_ = false;
    private bool relationRefcodeLocalDescending_ = false;
    private bool relationRefcodeServerDescending_ = false;
    #endregion

    #region private method's implementation
    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    private string GetAssemblyLocation()
    {
      // Reads and writes both pass this loaded file location to ConfigurationHelper, so they
      // address the same settings.
      return typeof(TTDCompareOrderingOptions).Assembly.Location;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <typeparam name="R"></typeparam>
    /// <param name="optionName"></param>
    /// <param name="converter"></param>
    /// <returns></returns>
    private R ReadOption<R>(string optionName, Func<string, R> converter, R defValue)
    {
      // default(R) only initializes the out variable; when the helper reports failure, defValue is
      // returned whatever ret then holds.
      R ret = default(R);
      if (!ConfigurationHelper.TryReadAppSettingsValue<R>(GetAssemblyLocation(), optionName, converter, defValue, out ret, false))
        return defValue;
      else
        return ret;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="optionName"></param>
    /// <param name="value"></param>
    private void WriteOption<T>(string optionName, T value, Func<T, string> converter)
    {
      // Each call writes one key; Dispose makes 21 such calls in a row.
      ConfigurationHelper.WriteAppSettingsValue<T>(GetAssemblyLocation(), optionName, value, converter, false);
    }
    #endregion

    #region interface's implementation
    /// <summary>
    /// 
    /// </summary>
    public TTDCompareOrderingOptions()
    {
      // Convert.ToInt32 binds to its string overload here, so a stored "3" yields column 3; when
      // the helper reports the read as failed, column 1 is used.
      mainColumnNumber_ = ReadOption<int>(mainColumnNumberName_, Convert.ToInt32, 1);
      // Convert.ToBoolean parses "True" or "False" in any case, which matches what
      // Convert.ToString writes for a bool in Dispose.
      mainLocalDescending_ = ReadOption<bool>(mainLocalDescendingName_, Convert.ToBoolean, false);
      mainServerDescending_ = ReadOption<bool>(mainServerDescendingName_, Convert.ToBoolean, false);

      // Each group below follows the main group's pattern with its own three keys and the same
      // defaults: column 1 and both descending flags false.
      indexColumnNumber_ = ReadOption<int>(indexColumnNumberName_, Convert.ToInt32, 1);
      indexLocalDescending_ = ReadOption<bool>(indexLocalDescendingName_, Convert.ToBoolean, false);
      indexServerDescending_ = ReadOption<bool>(indexServerDescendingName_, Convert.ToBoolean, false);

      indexNodeColumnNumber_ = ReadOption<int>(indexNodeColumnNumberName_, Convert.ToInt32, 1);
      indexNodeLocalDescending_ = ReadOption<bool>(indexNodeLocalDescendingName_, Convert.ToBoolean, false);
      indexNodeServerDescending_ = ReadOption<bool>(indexNodeServerDescendingName_, Convert.ToBoolean, false);

      occurrenceColumnNumber_ = ReadOption<int>(occurrenceColumnNumberName_, Convert.ToInt32, 1);
      occurrenceLocalDescending_ = ReadOption<bool>(occurrenceLocalDescendingName_, Convert.ToBoolean, false);
      occurrenceServerDescending_ = ReadOption<bool>(occurrenceServerDescendingName_, Convert.ToBoolean, false);

      occurrenceRefcodeColumnNumber_ = ReadOption<int>(occurrenceRefcodeColumnNumberName_, Convert.ToInt32, 1);
      occurrenceRefcodeLocalDescending_ = ReadOption<bool>(occurrenceRefcodeLocalDescendingName_, Convert.ToBoolean, false);
      occurrenceRefcodeServerDescending_ = ReadOption<bool>(occurrenceRefcodeServerDescendingName_, Convert.ToBoolean, false);

      relationColumnNumber_ = ReadOption<int>(relationColumnNumberName_, Convert.ToInt32, 1);
      relationLocalDescending_ = ReadOption<bool>(relationLocalDescendingName_, Convert.ToBoolean, false);
      relationServerDescending_ = ReadOption<bool>(relationServerDescendingName_, Convert.ToBoolean, false);

      relationRefcodeColumnNumber_ = ReadOption<int>(relationRefcodeColumnNumberName_, Convert.ToInt32, 1);
      relationRefcodeLocalDescending_ = ReadOption<bool>(relationRefcodeLocalDescendingName_, Convert.ToBoolean, false);
      relationRefcodeServerDescending_ = ReadOption<bool>(relationRefcodeServerDescendingName_, Convert.ToBoolean, false);
    }

    #region IDisposable implementation
    /// <summary>
    /// 
    /// </summary>
    public void Dispose()
    {
      // Writes run in order with no exception handling, so if one write throws, the keys after it
      // are not written.
      WriteOption<int>(mainColumnNumberName_, mainColumnNumber_, Convert.ToString);
      WriteOption<bool>(mainLocalDescendingName_, mainLocalDescending_, Convert.ToString);
      WriteOption<bool>(mainServerDescendingName_, mainServerDescending_, Convert.ToString);

      WriteOption<int>(indexColumnNumberName_, indexColumnNumber_, Convert.ToString);
      WriteOption<bool>(indexLocalDescendingName_, indexLocalDescending_, Convert.ToString);
      WriteOption<bool>(indexServerDescendingName_, indexServerDescending_, Convert.ToString);

      WriteOption<int>(indexNodeColumnNumberName_, indexNodeColumnNumber_, Convert.ToString);
      WriteOption<bool>(indexNodeLocalDescendingName_, indexNodeLocalDescending_, Convert.ToString);
      WriteOption<bool>(indexNodeServerDescendingName_, indexNodeServerDescending_, Convert.ToString);

      WriteOption<int>(occurrenceColumnNumberName_, occurrenceColumnNumber_, Convert.ToString);
      WriteOption<bool>(occurrenceLocalDescendingName_, occurrenceLocalDescending_, Convert.ToString);
      WriteOption<bool>(occurrenceServerDescendingName_, occurrenceServerDescending_, Convert.ToString);

      WriteOption<int>(occurrenceRefcodeColumnNumberName_, occurrenceRefcodeColumnNumber_, Convert.ToString);
      WriteOption<bool>(occurrenceRefcodeLocalDescendingName_, occurrenceRefcodeLocalDescending_, Convert.ToString);
      WriteOption<bool>(occurrenceRefcodeServerDescendingName_, occurrenceRefcodeServerDescending_, Convert.ToString);

      WriteOption<int>(relationColumnNumberName_, relationColumnNumber_, Convert.ToString);
      WriteOption<bool>(relationLocalDescendingName_, relationLocalDescending_, Convert.ToString);
      WriteOption<bool>(relationServerDescendingName_, relationServerDescending_, Convert.ToString);

      // After Dispose the object still holds its values and accepts property changes, but those
      // changes are written only if Dispose is called again.
      WriteOption<int>(relationRefcodeColumnNumberName_, relationRefcodeColumnNumber_, Convert.ToString);
      WriteOption<bool>(relationRefcodeLocalDescendingName_, relationRefcodeLocalDescending_, Convert.ToString);
      WriteOption<bool>(relationRefcodeServerDescendingName_, relationRefcodeServerDescending_, Convert.ToString);
    }
    #endregion
    #endregion

    #region public property's definition

    /// <summary>
    /// 
    /// </summary>
    public int MainColumnNumber
    {
      // Setters change only this object; the new value reaches the settings when Dispose runs.
      get
      {
        return mainColumnNumber_;
      }
      set
      {
        // No range check: zero or negative column numbers are accepted and written back unchanged.
        mainColumnNumber_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public bool MainLocalDescending
    {
      get
      {
        return mainLocalDescending_;
      }
      set
      {
        mainLocalDescending_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public bool MainServerDescending
    {
      get
      {
        return mainServerDescending_;
      }
      set
      {
        mainServerDescending_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public int IndexColumnNumber
    {
      // Saved under the indexTTDCompareColumnNumber key.
      get
      {
        return indexColumnNumber_;
      }
      set
      {
        indexColumnNumber_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public bool IndexLocalDescending
    {
      get
      {
        return indexLocalDescending_;
      }
      set
      {
        indexLocalDescending_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public bool IndexServerDescending
    {
      get
      {
        return indexServerDescending_;
      }
      set
      {
        indexServerDescending_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public int IndexNodeColumnNumber
    {
      // Saved under the indexNodeTTDCompareColumnNumber key, separate from the index view's
      // column.
      get
      {
        return indexNodeColumnNumber_;
      }
      set
      {
        indexNodeColumnNumber_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public bool IndexNodeLocalDescending
    {
      get
      {
        return indexNodeLocalDescending_;
      }
      set
      {
        indexNodeLocalDescending_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public bool IndexNodeServerDescending
    {
      get
      {
        return indexNodeServerDescending_;
      }
      set
      {
        indexNodeServerDescending_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public int OccurrenceColumnNumber
    {
      // Saved under the occurrenceTTDCompareColumnNumber key.
      get
      {
        return occurrenceColumnNumber_;
      }
      set
      {
        occurrenceColumnNumber_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public bool OccurrenceLocalDescending
    {
      get
      {
        return occurrenceLocalDescending_;
      }
      set
      {
        occurrenceLocalDescending_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public bool OccurrenceServerDescending
    {
      get
      {
        return occurrenceServerDescending_;
      }
      set
      {
        occurrenceServerDescending_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public int OccurrenceRefcodeColumnNumber
    {
      // Saved under the occurrenceRefcodeTTDCompareColumnNumber key.
      get
      {
        return occurrenceRefcodeColumnNumber_;
      }
      set
      {
        occurrenceRefcodeColumnNumber_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public bool OccurrenceRefcodeLocalDescending
    {
      get
      {
        return occurrenceRefcodeLocalDescending_;
      }
      set
      {
        occurrenceRefcodeLocalDescending_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public bool OccurrenceRefcodeServerDescending
    {
      get
      {
        return occurrenceRefcodeServerDescending_;
      }
      set
      {
        occurrenceRefcodeServerDescending_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public int RelationColumnNumber
    {
      // Saved under the relationTTDCompareColumnNumber key.
      get
      {
        return relationColumnNumber_;
      }
      set
      {
        relationColumnNumber_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public bool RelationLocalDescending
    {
      get
      {
        return relationLocalDescending_;
      }
      set
      {
        relationLocalDescending_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public bool RelationServerDescending
    {
      get
      {
        return relationServerDescending_;
      }
      set
      {
        relationServerDescending_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public int RelationRefcodeColumnNumber
    {
      // Saved under the relationRefcodeTTDCompareColumnNumber key.
      get
      {
        return relationRefcodeColumnNumber_;
      }
      set
      {
        relationRefcodeColumnNumber_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public bool RelationRefcodeLocalDescending
    {
      get
      {
        return relationRefcodeLocalDescending_;
      }
      set
      {
        relationRefcodeLocalDescending_ = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public bool RelationRefcodeServerDescending
    {
      get
      {
        return relationRefcodeServerDescending_;
      }
      set
      {
        relationRefcodeServerDescending_ = value;
      }
    }
    #endregion
  }

  /// <summary>
  /// 
  /// </summary>
  internal class EnumTypeConverter : EnumConverter
  {
    #region realized methods from EnumTypeConverter
    /// <summary>
    /// 
    /// </summary>
    /// <param name="context"></param>
    /// <param name="culture"></param>
    /// <param name="value"></param>
    /// <param name="destType"></param>
    /// <returns></returns>
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
    {
      // value must be a defined member of EnumType: Enum.GetName returns null otherwise, and
      // GetField then throws ArgumentNullException.
      FieldInfo fi = EnumType.GetField(Enum.GetName(EnumType, value));
      DescriptionAttribute descriptionAttribute = Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute)) as DescriptionAttribute;
      // The result is a string whatever destType asks for, and culture is not consulted; a member
      // marked with a Description of "x" shows as x, any other member as its name.
      if (!ReferenceEquals(descriptionAttribute, null))
        return descriptionAttribute.Description;
      else
        return Enum.GetName(EnumType, value);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="context"></param>
    /// <param name="culture"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
    {
      // Description texts are matched first, with a culture-sensitive, case-sensitive comparison,
      // so a display string shown by ConvertTo maps back to its member.
      foreach(FieldInfo fi in EnumType.GetFields())
      {
        // GetFields also returns the enum's instance value field, which carries no
        // DescriptionAttribute and is skipped here.
        DescriptionAttribute descriptionAttribute = Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute)) as DescriptionAttribute;
        if(!ReferenceEquals(descriptionAttribute, null))
        {
          // The cast needs value to be a string; a match returns the member whose field carries
          // that description.
          if (String.Compare((string)value, descriptionAttribute.Description) == 0)
            return Enum.Parse(EnumType, fi.Name);
        }
      }
      // Without a description match, value is parsed as a member name; this Enum.Parse overload is
      // case-sensitive, also accepts numeric and comma-separated names, and throws
      // ArgumentException when nothing matches.
      return Enum.Parse(EnumType, value.ToString());
    }
    #endregion

    #region constructor's definition
    /// <summary>
    /// 
    /// </summary>
    /// <param name="enumType"></param>
    public EnumTypeConverter(Type enumType)
      :base(enumType)
    {
    }
    #endregion
  }
}
