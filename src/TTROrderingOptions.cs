/*
 * Keeps sort settings for two views, the main one and the refcode one: a column number and
 * separate local and server descending flags for each. The constructor reads each value from the
 * app settings tied to this assembly's file and falls back to a per-value default. Dispose writes
 * all six values back. Changes made through the properties are saved only if Dispose runs.
 */
using System;

using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
	class TTROrderingOptions : IDisposable
	{
		public TTROrderingOptions()
		{
            // The defaults are main column 1, refcode column 0, and false for every descending
            // flag. For example, if mainTTRColumnNumber cannot be read, MainColumnNumber starts at
            // 1.
            mainColumnNumber_ = ReadOption<int>(mainColumnNumberName_, Convert.ToInt32, 1);
            mainLocalDescending_ = ReadOption<bool>(mainLocalDescendingName_, Convert.ToBoolean, false);
            mainServerDescending_ = ReadOption<bool>(mainServerDescendingName_, Convert.ToBoolean, false);
            refcodeColumnNumber_ = ReadOption<int>(refcodeColumnNumberName_, Convert.ToInt32, 0);
            refcodeLocalDescending_ = ReadOption<bool>(refcodeLocalDescendingName_, Convert.ToBoolean, false);
            refcodeServerDescending_ = ReadOption<bool>(refcodeServerDescendingName_, Convert.ToBoolean, false);
        }

		/// <summary>
		/// Values are written in the text form the constructor reads back; for example,
		/// Convert.ToString(true) gives "True", which Convert.ToBoolean accepts.
		/// </summary>
		public void Dispose()
		{
            WriteOption(mainColumnNumberName_, mainColumnNumber_, Convert.ToString);
            WriteOption(mainLocalDescendingName_, mainLocalDescending_, Convert.ToString);
            WriteOption(mainServerDescendingName_, mainServerDescending_, Convert.ToString);
            WriteOption(refcodeColumnNumberName_, refcodeColumnNumber_, Convert.ToString);
            WriteOption(refcodeLocalDescendingName_, refcodeLocalDescending_, Convert.ToString);
            WriteOption(refcodeServerDescendingName_, refcodeServerDescending_, Convert.ToString);
        }

        public int MainColumnNumber { get { return mainColumnNumber_; } set { mainColumnNumber_ = value; } }
        public bool MainLocalDescending { get { return mainLocalDescending_; } set { mainLocalDescending_ = value; } }
        public bool MainServerDescending { get { return mainServerDescending_; } set { mainServerDescending_ = value; } }
        public int RefcodeColumnNumber { get { return refcodeColumnNumber_; } set { refcodeColumnNumber_ = value; } }
        public bool RefcodeLocalDescending { get { return refcodeLocalDescending_; } set { refcodeLocalDescending_ = value; } }
        public bool RefcodeServerDescending { get { return refcodeServerDescending_; } set { refcodeServerDescending_ = value; } }

        private string GetAssemblyLocation()
        {
            // This path is passed to the configuration helper on every read and write, so reads
            // and writes use the same settings.
            return typeof(TTROrderingOptions).Assembly.Location;
        }

        private R ReadOption<R>(string optionName, Func<string, R> converter, R defValue)
        {
            R value = default(R);

            // If the helper reports failure, the caller's default is returned and whatever the
            // helper put in value is ignored.
            if (!ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(), optionName, converter, defValue, out value, false))
                return defValue;

            return value;
        }
        private void WriteOption<T>(string optionName, T value, Func<T, string> converter)
        {
            ConfigurationHelper.WriteAppSettingsValue(GetAssemblyLocation(), optionName, value, converter, false);
        }

        /// <summary>
        /// These strings are the setting keys; renaming one leaves values saved under the old key
        /// unread.
        /// </summary>
        private const string mainColumnNumberName_ = "mainTTRColumnNumber";
        private const string mainLocalDescendingName_ = "mainTTRLocalDescending";
        private const string mainServerDescendingName_ = "mainTTRServerDescending";
        private const string refcodeColumnNumberName_ = "refcodeTTRColumnNumber";
        private const string refcodeLocalDescendingName_ = "refcodeTTRLocalDescending";
        private const string refcodeServerDescendingName_ = "refcodeTTRServerDescending";

        /// <summary>
        /// These initial values are always replaced by the constructor's reads.
        /// </summary>
        private int mainColumnNumber_ = 0;
        private bool mainLocalDescending_ = false;
        private bool mainServerDescending_ = false;
        private int refcodeColumnNumber_ = 0;
        private bool refcodeLocalDescending_ = false;
        private bool refcodeServerDescending_ = false;
    }
}
