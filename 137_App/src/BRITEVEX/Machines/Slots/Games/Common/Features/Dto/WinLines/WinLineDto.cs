// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines.WinLineDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines
{
    public partial class WinLineDto : global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto
    {
        public WinLineDto() { }
        public virtual global::ReelsEngine.BaseGame.AnimationLinesDataItem AnimationAllLinesDataItem { get; set; }
        public virtual dynamic AnimationFramedLinesDataItems { get; set; }
        public virtual string AnimationName { get; set; }
        public virtual dynamic LineConfigInfo { get; set; }
        public virtual global::ReelsEngine.IReelSoundModel ReelSoundModel { get; set; }
        public WinLineDto(global::ReelsEngine.BaseGame.AnimationLinesDataItem dtoAnimationAllLinesDataItem, global::System.Collections.Generic.IReadOnlyList<global::ReelsEngine.BaseGame.AnimationLinesDataItem> dtoAnimationFramedLinesDataItems, string dtoAnimationName, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines.LineConfigInfo dtoLineConfigInfo, global::ReelsEngine.IReelSoundModel dtoReelSoundModel) { }
    }
}
