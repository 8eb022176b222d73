/*
 * Extends the default win-line action source with one extra named set that animates a DTO-supplied
 * list of special icons with sound. A command receives the view DTO, its custom icon list and
 * three callbacks, and it returns the interval action. The callbacks are a local duration lookup
 * and the base icon-animation and icon-sound builders.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines
{
    public class CustomAnimationBySpecialIconsWinLinesFeatureActionSource : DefaultWinLinesFeatureActionSource
    {
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            var animationSets = base.FillAnimationSets();
            // Dictionary.Add throws if the base map already holds this key, so the name must stay
            // unique.
            animationSets.Add("Custom Icons Animation With Sound Set", IconsAnimationWithSoundFunc);
            return animationSets;
        }

        private AbstractIntervalAction IconsAnimationWithSoundFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            // The cast throws unless the current view DTO is the custom win-line type, while the
            // base sets only need a WinLineDto.
            var winLineDto = (CustomAnimationBySpecialIconsWinLinesDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            return new BuildCustomWinLinesIconsCommand(winLineDto, winLineDto.CustomAnimatedIcons, GetIconAnimationDuration, GetWinLineIconAnimation, GetWinLineSoundAction).GetCommandResult<AbstractIntervalAction>();
        }

        private float GetIconAnimationDuration(WinLineDto winLineDto, int drawableIndex)
        {
            // Uses the reel engine stored by the base OnInitialize, so initialization must run
            // first.
            return new GetIconAnimationDurationCommand(ReelEngine, drawableIndex, winLineDto.AnimationName).GetCommandResult<float>();
        }
    }
}
