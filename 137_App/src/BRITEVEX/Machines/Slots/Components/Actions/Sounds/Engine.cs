// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Sounds.Engine is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Actions.Sounds
{
    public partial class Engine
    {
        public static dynamic ReelConfig { get; set; }
        public static event global::System.Action<int> ReelStoped;
    }
}
