// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines.BuildCustomWinLinesIconsCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines
{
    public partial class BuildCustomWinLinesIconsCommand
    {
        public BuildCustomWinLinesIconsCommand() { }
        public BuildCustomWinLinesIconsCommand(global::BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines.CustomAnimationBySpecialIconsWinLinesDto winLineDto, dynamic customAnimatedIcons, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines.WinLineDto, int, float> getIconAnimationDuration, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines.WinLineDto, global::ReelsEngine.BaseGame.IconIndex, float, global::Monosyne.Actions.Interval.AbstractIntervalAction> getWinLineIconAnimation, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines.WinLineDto, int, float, global::Monosyne.Actions.Interval.AbstractIntervalAction> getWinLineSoundAction) { }
        public virtual T GetCommandResult<T>() => default;
    }
}
