// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ComponentRemoveMode is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public partial class ComponentRemoveMode
    {
        public static dynamic Clear { get; set; }
        public static global::Monosyne.Components.ComponentRemoveMode Dispose { get; set; }
        public static global::Monosyne.Components.ComponentRemoveMode ReferenceOnly { get; set; }
        public static global::Monosyne.Components.ComponentRemoveMode SkipDeinitialization { get; set; }
    }
}
