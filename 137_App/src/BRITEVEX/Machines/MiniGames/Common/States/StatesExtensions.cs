// Stand-in written from the program's callers: BRITEVEX.Machines.MiniGames.Common.States.StatesExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.MiniGames.Common.States
{
    public static partial class StatesExtensions
    {
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction GetCommandResult(this global::BRITEVEX.Machines.Slots.Games.Game381.Slot.Animations.SecretAgentGetAnimationBeforeWinLinesCommand self) => default;
    }
}
