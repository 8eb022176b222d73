// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines.WinLineDto is used here but not held by this program.
// A spin's win lines as the win-lines feature shows them: the all-lines item (every winning icon), one item per framed
// line, the icons' animation name, how the lines blink and the machine's sounds.
using System.Collections.Generic;
using ReelsEngine;
using ReelsEngine.BaseGame;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines
{
    public partial class WinLineDto : global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto
    {
        public WinLineDto()
        {
        }

        public WinLineDto(AnimationLinesDataItem dtoAnimationAllLinesDataItem, IReadOnlyList<AnimationLinesDataItem> dtoAnimationFramedLinesDataItems,
            string dtoAnimationName, LineConfigInfo dtoLineConfigInfo, IReelSoundModel dtoReelSoundModel)
        {
            AnimationAllLinesDataItem = dtoAnimationAllLinesDataItem;
            AnimationFramedLinesDataItems = dtoAnimationFramedLinesDataItems ?? new AnimationLinesDataItem[0];
            AnimationName = dtoAnimationName;
            LineConfigInfo = dtoLineConfigInfo;
            ReelSoundModel = dtoReelSoundModel;
        }

        public virtual AnimationLinesDataItem AnimationAllLinesDataItem { get; set; }
        public virtual IReadOnlyList<AnimationLinesDataItem> AnimationFramedLinesDataItems { get; set; }
        public virtual string AnimationName { get; set; }
        public virtual LineConfigInfo LineConfigInfo { get; set; }
        public virtual IReelSoundModel ReelSoundModel { get; set; }
    }
}
