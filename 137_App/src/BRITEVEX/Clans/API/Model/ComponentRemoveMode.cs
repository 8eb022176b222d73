// Stand-in written from the program's callers: BRITEVEX.Clans.API.Model.ComponentRemoveMode is used here but not held by this program.

namespace BRITEVEX.Clans.API.Model
{
    public partial class ComponentRemoveMode
    {
        public static global::Monosyne.Components.ComponentRemoveMode KeepCaches { get; set; }
        public static global::Monosyne.Components.ComponentRemoveMode RemoveAndDispose { get; set; }
    }
}
