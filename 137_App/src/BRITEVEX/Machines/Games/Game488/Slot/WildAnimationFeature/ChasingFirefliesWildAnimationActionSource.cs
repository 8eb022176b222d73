// The rest of machine 488's wild animation action source (BRITEVEX.Machines.Games.Game488.Slot.WildAnimationFeature,
// a partial class whose part with its two sets no file holds), written from the part in the tree: "Play Set" starts the
// animation of each wild its data builder found on the win lines (the entity stopped at the wild's place on its engine) and
// lasts as long as the animation; "Stop Set" stops the engines' animations.
using Monosyne.Actions;
using BRITEVEX.AnimationActions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsAnimationFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game488.Slot.WildAnimationFeature
{
    internal partial class ChasingFirefliesWildAnimationActionSource
    {
        private AbstractIntervalAction PlayIconsAnimationAction(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var model = (IconsAnimationModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var actions = ParallelActionBuilder.CreateActionBuilder();
            foreach (var iconInfo in model.AnimationIconsInfo)
            {
                var reelEngine = _reelEngines[iconInfo.GameFieldIndex];
                var entity = reelEngine.GetStopedEntity(iconInfo.ReelIndex, iconInfo.LineIndex);
                if (entity == null)
                    continue;
                actions.Add(new ParallelInterval(
                    new FuncIntervalAction(() => reelEngine.StartAnimation(entity, string.Empty), true),
                    new DelayAction(new GetIconAnimationDurationCommand(reelEngine, iconInfo.IconId, string.Empty).GetCommandResult<float>())));
            }
            return actions.Build();
        }

        private AbstractIntervalAction StopAnimIconEntity(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var model = (IconsAnimationModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var actions = ParallelActionBuilder.CreateActionBuilder();
            foreach (var iconInfo in model.AnimationIconsInfo)
            {
                var reelEngine = _reelEngines[iconInfo.GameFieldIndex];
                actions.Add(new FuncIntervalAction(() => reelEngine.StopAllAnimations(), true));
            }
            return actions.Build();
        }
    }
}
