// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.SuperStacks.Models.ModelsExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.SuperStacks.Models
{
    public static partial class ModelsExtensions
    {
        public static void RestartStateMachine(this global::Monosyne.Scene.V3.ControlNode self) { }
    }
}
