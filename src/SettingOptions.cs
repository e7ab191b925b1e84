/*
 * Holds the remote service address and four endpoint names, kept in the appSettings of the
 * configuration tied to this assembly's file. The constructor loads each key through the generic
 * ReadSettings, which falls back to a built-in default and, when the read fails, writes that
 * default so the key is present afterwards. Dispose writes all five current values back, so a
 * ServiceURL changed through its setter is saved only if the instance is disposed. Only ServiceURL
 * has a setter; the endpoint names cannot change after construction.
 */
using System;
using System.Windows.Forms;

using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal class SettingOptions
		: IDisposable
    {
        private String serviceURL_ = null;
		private String authEndpoint_ = null;
        private String ttdEndpoint_ = null;
        private String ttoEndpoint_ = null;
        private String ttrEndpoint_ = null;

		/// <summary>
		/// Key names as stored in appSettings; the four endpoint keys end in "Name" although their
		/// fields do not.
		/// </summary>
		private const String serviceURLName_ = "serviceURL";
		private const String authEndpointName_ = "authEndpointName";
		private const String ttdEndpointName_ = "ttdEndpointName";
		private const String ttoEndpointName_ = "ttoEndpointName";
		private const String ttrEndpointName_ = "ttrEndpointName";

		/// <summary>
		/// Every read and write passes this path, so the helper works on the configuration
		/// belonging to this assembly's file rather than to the running program.
		/// </summary>
		private String GetAssemblyLocation()
		{
			return typeof(SettingOptions).Assembly.Location;
		}

		/// <summary>
		/// Plain-string form of the fallback below: a failed read persists defValue and returns it.
		/// </summary>
		private String ReadSettings(String settingsKey, String defValue)
		{
			String returnValue = null;
			if (!ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(), settingsKey,
				defValue, out returnValue, false))
			{
				ConfigurationHelper.WriteAppSettingsValue<String>(GetAssemblyLocation(), settingsKey,
				   defValue, System.Convert.ToString, false);

				return defValue;
			}

			return returnValue;
		}

		private R ReadSettings<R>(String settingsKey, Func<String, R> converter, R defValue)
		{
			R returnValue = default(R);
			// On a failed read the default is persisted before it is returned. For example, a
			// missing authEndpointName key makes this return "authEndpoint" and writes that value,
			// so the read on the next start succeeds.
			if (!ConfigurationHelper.TryReadAppSettingsValue<R>(GetAssemblyLocation(), settingsKey,
				converter, defValue, out returnValue, false))
			{
				ConfigurationHelper.WriteAppSettingsValue<R>(GetAssemblyLocation(), settingsKey,
					defValue, input => System.Convert.ToString(input), false);

				return defValue;
			}

			return returnValue;
		}

		private void WriteSettings(String settingsKey, String value)
		{
			ConfigurationHelper.WriteAppSettingsValue(GetAssemblyLocation(), settingsKey, value, false);
		}

		private void WriteSettings<T>(String settingsKey, T value, Func<T, String> converter)
		{
			ConfigurationHelper.WriteAppSettingsValue<T>(GetAssemblyLocation(), settingsKey, value, converter, false);
		}
      
        public SettingOptions()
            : base()
        {
			// Each value goes through Convert.ToString, which leaves the stored string as it is.
			serviceURL_ = this.ReadSettings<String>(serviceURLName_, System.Convert.ToString, "http://203.0.113.10:4403");
			authEndpoint_ = this.ReadSettings<String>(authEndpointName_, System.Convert.ToString, "authEndpoint");
			ttdEndpoint_ = this.ReadSettings<String>(ttdEndpointName_, System.Convert.ToString, "ttdEndpoint");
			ttoEndpoint_ = this.ReadSettings<String>(ttoEndpointName_, System.Convert.ToString, "ttoEndpoint");
			ttrEndpoint_ = this.ReadSettings<String>(ttrEndpointName_, System.Convert.ToString, "ttrEndpoint");
		}
       
        #region IDisposable Members

        /// <summary>
        /// Writes every field whether it changed or not; the endpoint fields still hold what the
        /// constructor loaded.
        /// </summary>
        public void Dispose()
        {
			this.WriteSettings(serviceURLName_, serviceURL_);
			this.WriteSettings(authEndpointName_, authEndpoint_);
			this.WriteSettings(ttdEndpointName_, ttdEndpoint_);
			this.WriteSettings(ttoEndpointName_, ttoEndpoint_);
			this.WriteSettings(ttrEndpointName_, ttrEndpoint_);
        }

        #endregion

        #region Public Properties

        public String ServiceURL
        {
            get { return serviceURL_; }
            set { serviceURL_ = value; }
        }

        public String AuthEndpoint
        {
            get { return authEndpoint_; }
        }

        public String TTAEndpoint
        {
            get { return String.Empty; }
        }

        public String TTDEndpoint
        {
            get { return ttdEndpoint_; }
        }

        public String TTOEndpoint
        {
            get { return ttoEndpoint_; }
        }

        public String TTREndpoint
        {
            get { return ttrEndpoint_; }
        }

        #endregion
    }
}
