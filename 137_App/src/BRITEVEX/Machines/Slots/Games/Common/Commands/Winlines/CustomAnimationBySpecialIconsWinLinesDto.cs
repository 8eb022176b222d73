// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines.CustomAnimationBySpecialIconsWinLinesDto is used here but not held by this program.
// Win lines with special icons animated their own way: the icons by group (a key and the icons' places), none when the
// spin has no such trigger.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;
using ReelsEngine;
using ReelsEngine.BaseGame;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines
{
    public partial class CustomAnimationBySpecialIconsWinLinesDto : WinLineDto
    {
        public CustomAnimationBySpecialIconsWinLinesDto(AnimationLinesDataItem animationAllLinesDataItem,
            IReadOnlyList<AnimationLinesDataItem> animationLinesDataItems, string animationName, LineConfigInfo lineConfigInfo,
            IReelSoundModel reelSoundModel, List<KeyValuePair<int, List<IconIndex>>> customAnimatedIcons)
            : base(animationAllLinesDataItem, animationLinesDataItems, animationName, lineConfigInfo, reelSoundModel)
        {
            CustomAnimatedIcons = customAnimatedIcons;
        }

        public virtual List<KeyValuePair<int, List<IconIndex>>> CustomAnimatedIcons { get; set; }
    }
}
