// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.ConfigComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class ConfigComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public static int EnginesCount { get; set; }
        public static dynamic GameConfigs { get; set; }
        public static dynamic ReelConfigs { get; set; }
        public static dynamic SlotsParams { get; set; }
    }
}
