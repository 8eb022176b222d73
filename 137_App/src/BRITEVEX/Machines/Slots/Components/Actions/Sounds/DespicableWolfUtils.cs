// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Sounds.DespicableWolfUtils is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Actions.Sounds
{
    public partial class DespicableWolfUtils
    {
        public static dynamic BuildStickyToScatterAction(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response, dynamic previousResponse, dynamic reelConfig, dynamic iconModel, dynamic wildActivator) => default;
        public static dynamic ConvertIconsIndexes(object[] restoredIconsIndexes) => default;
        public static dynamic GetIconsIndexes(dynamic viewReels, int arg1) => default;
        public static dynamic GetSameWilds(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response, dynamic previousResponse) => default;
    }
}
