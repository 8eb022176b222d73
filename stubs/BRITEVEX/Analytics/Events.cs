// Stand-in written from the program's callers: BRITEVEX.Analytics.Events is used here but not held by this program.

namespace BRITEVEX.Analytics
{
    public partial class Events
    {
        public static dynamic ES { get; set; }
    }
}
