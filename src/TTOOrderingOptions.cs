/*
 * Keeps sort settings for two views, main and topology: for each, a column number plus separate
 * local and server descending flags, persisted in the appSettings of this assembly's
 * configuration. The constructor reads all six keys, defaulting to column 1 and ascending order.
 * Unlike the service settings loader, a failed read here only returns the default and writes
 * nothing, so missing keys stay missing until Dispose runs. Every property is settable, and
 * Dispose writes all six values back as strings, so changes persist only when the instance is
 * disposed.
 */
using System;
using System.Windows.Forms;

using IXRARIO.Platform.Common;
using System.Reflection;

namespace IXRARIO.Expert.Remote
{
	internal class TTOOrderingOptions
		: IDisposable
	{
		/// <summary>
		/// These start at zero or false, but the constructor replaces every one with the stored
		/// value or its default.
		/// </summary>
		private int mainColumnNumber_ = 0;
		private bool mainLocalDescending_ = false;
		private bool mainServerDescending_ = false;
		private int topologyColumnNumber_ = 0;
		private bool topologyLocalDescending_ = false;
		private bool topologyServerDescending_ = false;

		private const String mainColumnNumberName_ = "mainTTOColumnNumber";
		private const String mainLocalDescendingName_ = "mainTTOLocalDescending";
		private const String mainServerDescendingName_ = "mainTTOServerDescending";

		private const String topologyColumnNumberName_ = "topologyTTOColumnNumber";
		private const String topologyLocalDescendingName_ = "topologyTTOLocalDescending";
		private const String topologyServerDescendingName_ = "topologyTTOServerDescending";

		private String GetAssemblyLocation()
		{
			return typeof(TTOOrderingOptions).Assembly.Location;
		}

		/// <summary>
		/// Returns defValue whenever the helper reports the read failed. For example, a missing
		/// mainTTOColumnNumber key yields 1, while a stored "3" is passed to the converter and
		/// yields 3.
		/// </summary>
		private R ReadOption<R>(String optionName, Func<String, R> converter, R defValue)
		{
			R returnValue = default(R);
			if (!ConfigurationHelper.TryReadAppSettingsValue<R>(GetAssemblyLocation(), optionName,
				converter, defValue, out returnValue, false))
				return defValue;

			return returnValue;
		}

		private void WriteOption<T>(String optionName, T value, Func<T, String> converter)
		{
			ConfigurationHelper.WriteAppSettingsValue<T>(GetAssemblyLocation(), optionName, value, converter, false);
		}

		public TTOOrderingOptions()
			: base()
		{
			// No range check is made: any stored integer, including 0 or a negative number,
			// reaches the property unchanged.
			mainColumnNumber_ = this.ReadOption<int>(mainColumnNumberName_, System.Convert.ToInt32, 1);
			mainLocalDescending_ = this.ReadOption<bool>(mainLocalDescendingName_, System.Convert.ToBoolean, false);
			mainServerDescending_ = this.ReadOption<bool>(mainServerDescendingName_, System.Convert.ToBoolean, false);
			topologyColumnNumber_ = this.ReadOption<int>(topologyColumnNumberName_, System.Convert.ToInt32, 1);
			topologyLocalDescending_ = this.ReadOption<bool>(topologyLocalDescendingName_, System.Convert.ToBoolean, false);
			topologyServerDescending_ = this.ReadOption<bool>(topologyServerDescendingName_, System.Convert.ToBoolean, false);
			
		}

		#region IDisposable Members

		/// <summary>
		/// Convert.ToString writes the bools as "True" or "False" and the ints as decimal digits.
		/// These are forms that Convert.ToBoolean and Convert.ToInt32 read back on the next load.
		/// </summary>
		public void Dispose()
		{
			this.WriteOption<int>(mainColumnNumberName_, mainColumnNumber_, System.Convert.ToString);
			this.WriteOption<bool>(mainLocalDescendingName_, mainLocalDescending_, System.Convert.ToString);
			this.WriteOption<bool>(mainServerDescendingName_, mainServerDescending_, System.Convert.ToString);
			this.WriteOption<int>(topologyColumnNumberName_, topologyColumnNumber_, System.Convert.ToString);
			this.WriteOption<bool>(topologyLocalDescendingName_, topologyLocalDescending_, System.Convert.ToString);
			this.WriteOption<bool>(topologyServerDescendingName_, topologyServerDescending_, System.Convert.ToString);
		}

		#endregion

		#region Public Properties

		public int MainColumnNumber
		{
			get { return mainColumnNumber_; }
			// The setter stores any value without validation; Dispose then persists it as given.
			set { mainColumnNumber_ = value; }
		}

		public bool MainLocalDescending
		{
			get { return mainLocalDescending_; }
			set { mainLocalDescending_ = value; }
		}

		public bool MainServerDescending
		{
			get { return mainServerDescending_; }
			set { mainServerDescending_ = value; }
		}

		public int TopologyColumnNumber
		{
			get { return topologyColumnNumber_; }
			set { topologyColumnNumber_ = value; }
		}

		public bool TopologyLocalDescending
		{
			get { return topologyLocalDescending_; }
			set { topologyLocalDescending_ = value; }

		}

		public bool TopologyServerDescending
		{
			get { return topologyServerDescending_; }
			set { topologyServerDescending_ = value; }
		}
		#endregion
	}
}
