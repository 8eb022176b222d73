// Stand-in for the framework's set of game folders (BRITEVEX.Shared.Paths).
namespace BRITEVEX.Shared
{
    public class Paths
    {
        public string Game { get; set; }
        public string Cache { get; set; }
        public string Logs { get; set; }
        public string CrashReports { get; set; }
    }
}
