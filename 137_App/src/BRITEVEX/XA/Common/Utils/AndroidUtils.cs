using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BRITEVEX.XA.Common.Utils
{
    /// <summary>
    /// Conversions between the Java values the Android SDKs hand over and .NET values.
    /// </summary>
    public static class AndroidUtils
    {
        /// <summary>
        /// A Java map's entries as text: each value by its Java string form (null stays null). A null map gives
        /// an empty dictionary.
        /// </summary>
        public static Dictionary<string, string> FromJavaDictionary(IDictionary<string, Java.Lang.Object> map)
        {
            var result = new Dictionary<string, string>();
            if (map == null)
                return result;
            foreach (var pair in map)
                result[pair.Key] = pair.Value?.ToString();
            return result;
        }
    }

    /// <summary>
    /// Tells whether the device is rooted: an su binary (or the Superuser app) in one of the places root kits
    /// install it.
    /// </summary>
    public static class RootCheckerUtil
    {
        private static readonly string[] SuPaths =
        {
            "/system/app/Superuser.apk",
            "/sbin/su",
            "/system/bin/su",
            "/system/xbin/su",
            "/data/local/xbin/su",
            "/data/local/bin/su",
            "/system/sd/xbin/su",
            "/system/bin/failsafe/su",
            "/data/local/su",
            "/su/bin/su"
        };

        public static bool IsRooted() => SuPaths.Any(File.Exists);
    }
}
