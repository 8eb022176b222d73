// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines.FastCashWinLineDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines
{
    public partial class FastCashWinLineDto : global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines.WinLineDto
    {
        public FastCashWinLineDto() { }
        public virtual global::ReelsEngine.BaseGame.AnimationLinesDataItem FastCashAnimationLineData { get; set; }
        public FastCashWinLineDto(dynamic fastCashAnimationLinesData, dynamic animationAllLinesDataItem, dynamic animationLinesDataItems, string empty, dynamic lineConfigInfo, dynamic arg5) { }
    }
}
