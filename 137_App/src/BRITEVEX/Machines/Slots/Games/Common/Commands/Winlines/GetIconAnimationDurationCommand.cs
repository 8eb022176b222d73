// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines.GetIconAnimationDurationCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines
{
    public partial class GetIconAnimationDurationCommand
    {
        public GetIconAnimationDurationCommand() { }
        public virtual float GetCommandResult() => default;
        public GetIconAnimationDurationCommand(dynamic reelEngine, int iconId) { }
        public GetIconAnimationDurationCommand(dynamic reelEngine, int drawableIndex, string animationName) { }
    }
}
