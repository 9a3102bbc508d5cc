/*
 * Reads the TraceDataSets application setting at most once, on first use, and caches it as a flag
 * that gates the dataset dump helpers.
 */
using Selriren.Base.Utils;

namespace Selriren.Base.Interfaces
{
	using Gettext = Selriren.Base.Utils.Localization.LocalizationProvider;

	public class GlobalsBase : Globals
	{
		private static bool isTracingInUpdateInitialized = false;
		public static bool tracingInUpdate;

		//******************************************************************
		public static bool TraceDataSets
		{
			get
			{
				if ( isTracingInUpdateInitialized == false )
				{
					// Double-checked locking on globalsLock means only one thread reads the
					// setting. Later reads skip the lock once the flag is set.
					lock ( globalsLock )
					{
						if ( isTracingInUpdateInitialized == false )
						{
							string strVal = AppSettings["TraceDataSets"];
							if ( strVal != null )
							{
								// Any casing of "true" enables tracing. A missing setting leaves
								// tracingInUpdate at its current value, which is false unless code
								// set the public field directly.
								tracingInUpdate = strVal.ToUpper() == "TRUE";
							}
							isTracingInUpdateInitialized = true;
						}
					}
				}
				return tracingInUpdate;
			}
		}
		//******************************************************************

	} // class GlobalsBase
} // namespace
