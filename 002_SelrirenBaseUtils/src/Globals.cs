using System.Collections.Specialized;
using System.Configuration;

namespace Selriren.Base.Utils
{
    /// <summary>
    /// Common settings of the program, read from the appSettings of its config file.
    /// </summary>
    public class Globals
    {
        /// <summary>
        /// Shared lock for settings that derived classes read once and cache.
        /// </summary>
        protected static readonly object globalsLock = new object();

        /// <summary>
        /// The appSettings of the program's config; a missing key gives null.
        /// </summary>
        public static NameValueCollection AppSettings
        {
            get { return ConfigurationManager.AppSettings; }
        }
    }
}
