// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.GameEnvironment is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents
{
    public partial class GameEnvironment
    {
        public static dynamic FreeSpinSoundModel { get; set; }
        public static dynamic GameStateMachine { get; set; }
        public static dynamic RegularSpinSoundModel { get; set; }
        public static dynamic RootScene { get; set; }
        public static dynamic SlotEventDispatcher { get; set; }
    }
}
