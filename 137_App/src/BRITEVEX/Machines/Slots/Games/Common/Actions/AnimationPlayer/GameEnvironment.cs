// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer.GameEnvironment is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer
{
    public partial class GameEnvironment
    {
        public static global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher SlotEventDispatcher { get; set; }
        public static dynamic SlotState { get; set; }
    }
}
