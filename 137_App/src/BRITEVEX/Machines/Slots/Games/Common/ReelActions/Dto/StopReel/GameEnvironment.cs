// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.GameEnvironment is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public partial class GameEnvironment
    {
        public static dynamic SlotEventDispatcher { get; set; }
        public static dynamic Sounds { get; set; }
    }
}
