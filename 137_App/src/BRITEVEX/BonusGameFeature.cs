// Stand-in written from the program's callers: BRITEVEX.BonusGameFeature is used here but not held by this program.

namespace BRITEVEX
{
    public partial class BonusGameFeature
    {
        public static dynamic BonusGameResourcesUnavailableEventId { get; set; }
        public static dynamic BonusGameServiceUnavailableEventId { get; set; }
        public static dynamic NameSpace { get; set; }
    }
}
