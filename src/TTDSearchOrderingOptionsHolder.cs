/*
 * Supplies one shared TTDSearchOrderingOptions object: the static constructor adds to the
 * inherited Initialize event a handler that builds the holder through its private constructor, and
 * GetInstance returns the options object that constructor created.
 */
using IXRARIO.Platform.Common;
using IXRARIO.Platform.Remote;


namespace IXRARIO.Expert.Remote
{
	class TTDSearchOrderingOptionsHolder : Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>
	{
		#region Initialization

		static TTDSearchOrderingOptionsHolder()
		{
			Initialize += delegate(ref Singleton<TTDSearchOrderingOptions> instance) { instance = new TTDSearchOrderingOptionsHolder(); };
		}

		private TTDSearchOrderingOptionsHolder()
		{
			options_ = new TTDSearchOrderingOptions();
		}

		#endregion
		#region Overrides

		protected override TTDSearchOrderingOptions GetInstance()
		{
			return options_;
		}

		#endregion
		#region Members

		private TTDSearchOrderingOptions options_ = null;

		#endregion
	}
}
