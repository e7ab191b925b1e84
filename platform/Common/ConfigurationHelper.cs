using System;
using System.Configuration;

namespace IXRARIO.Platform.Common
{
    /// <summary>
    /// Reads and writes the appSettings of the configuration file ("&lt;exe&gt;.config") of the
    /// executable at assemblyLocation. throwOnError: true lets errors through; false turns them
    /// into a false return (reads) or nothing (writes).
    /// </summary>
    public static class ConfigurationHelper
    {
        public static bool TryReadAppSettingsValue(string assemblyLocation, string key, string defaultValue, out string value, bool throwOnError = false)
        {
            return TryReadAppSettingsValue(assemblyLocation, key, text => text, defaultValue, out value, throwOnError);
        }

        /// <summary>False, with value = defaultValue, when the key is missing or the converter throws.</summary>
        public static bool TryReadAppSettingsValue<T>(string assemblyLocation, string key, Func<string, T> converter, T defaultValue, out T value, bool throwOnError = false)
        {
            value = defaultValue;
            try
            {
                KeyValueConfigurationElement element = ConfigurationManager.OpenExeConfiguration(assemblyLocation).AppSettings.Settings[key];
                if (element == null)
                    return false;
                value = converter(element.Value);
                return true;
            }
            catch (Exception) when (!throwOnError)
            {
                return false;
            }
        }

        public static void WriteAppSettingsValue(string assemblyLocation, string key, string value, bool throwOnError = false)
        {
            WriteAppSettingsValue(assemblyLocation, key, value, text => text, throwOnError);
        }

        /// <summary>Adds or updates the key and saves the file.</summary>
        public static void WriteAppSettingsValue<T>(string assemblyLocation, string key, T value, Func<T, string> converter, bool throwOnError = false)
        {
            try
            {
                Configuration configuration = ConfigurationManager.OpenExeConfiguration(assemblyLocation);
                KeyValueConfigurationCollection settings = configuration.AppSettings.Settings;
                string text = converter(value);
                if (settings[key] == null)
                    settings.Add(key, text);
                else
                    settings[key].Value = text;
                configuration.Save(ConfigurationSaveMode.Modified);
            }
            catch (Exception) when (!throwOnError)
            {
            }
        }
    }
}
