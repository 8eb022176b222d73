// Stand-in for the framework's game path helper: the app registers how its folders are found, and the
// helper hands them out, creating the crash reports folder on first use.
using System;
using System.IO;
using System.Threading.Tasks;
using BRITEVEX.Shared;

namespace BRITEVEX.Arena.PathHelper
{
    public static class GamePathHelper
    {
        private static Func<Task<Paths>> _getPaths;

        public static void Init(Func<Task<Paths>> getPaths)
        {
            _getPaths = getPaths;
        }

        public static Paths GetPaths() => _getPaths().GetAwaiter().GetResult();

        public static string GetCrashReportsDirectory()
        {
            var directory = GetPaths().CrashReports;
            Directory.CreateDirectory(directory);
            return directory;
        }
    }
}
