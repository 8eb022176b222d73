// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines.CustomAnimationBySpecialIconsWinLinesDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines
{
    public partial class CustomAnimationBySpecialIconsWinLinesDto : global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines.WinLineDto
    {
        public CustomAnimationBySpecialIconsWinLinesDto() { }
        public virtual dynamic CustomAnimatedIcons { get; set; }
        public CustomAnimationBySpecialIconsWinLinesDto(dynamic animationAllLinesDataItem, dynamic animationLinesDataItems, string empty, dynamic lineConfigInfo, dynamic arg4, dynamic multipliers) { }
    }
}
