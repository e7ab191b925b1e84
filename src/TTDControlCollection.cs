/*
 * Keeps a search control and a compare control in the inherited map, keyed by ID. The ID of the
 * selected control is read from this assembly's app settings when the collection is built. It is
 * written back in Dispose, so the selection carries over to the next construction.
 */
using System;
using System.Collections.Generic;

using IXRARIO.Platform.Collections;

using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal class TTDControlCollection : UIControlCollection
    {
        /// <summary>
        /// App-settings key holding the selected control's ID; the constructor reads it and Dispose
        /// writes it.
        /// </summary>
        private const String selectedControlName_ = "selectedTTDControl";

        private String GetAssemblyLocation()
        {
            return typeof(TTDControlCollection).Assembly.Location;
        }

        private String ReadOption(String optionName, String defValue)
        {
            String value = null;
            // Settings are looked up against this assembly's location; if the read reports
            // failure, the default is returned rather than the out value.
            return ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(), optionName, defValue, out value, false) ? value : defValue;
        }

        private R ReadOption<R>(String optionName, Func<String, R> converter, R defValue)
        {
            var value = default(R);
            return ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(), optionName, converter, defValue, out value, false) ? value : defValue;
        }

        private void WriteOption(String optionName, String value)
        {
            ConfigurationHelper.WriteAppSettingsValue(GetAssemblyLocation(), optionName, value, false);
        }

        public TTDControlCollection(Guid parentID)
        {
            controlMapper_ = new Dictionary<Guid, IUIControl>();
            controlMapper_.Add(Constants.Controls.TTDSearchControlID, new TTDSearchControl(parentID));
            controlMapper_.Add(Constants.Controls.TTDCompareControlID, new TTDCompareControl(parentID));
            // With no stored ID, selection falls back to the search control.
            selectedID_ = ReadOption<Guid>(selectedControlName_, Guid.Parse, Constants.Controls.TTDSearchControlID);
        }

        public override void Dispose()
        {
            // The "D" format, hyphenated hex digits, is one that Guid.Parse accepts when the
            // constructor reads it back.
            WriteOption(selectedControlName_, selectedID_.ToString("D"));

            controlMapper_.Values.ForEach(control => { control.Dispose(); });
        }
    }
}
