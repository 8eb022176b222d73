/*
 * Turns the fly-icon data into one parallel animation in which every collected icon runs its own
 * series: it is placed on its reel cell, flies to the target while its show state plays, and then
 * returns to its default state. Item ids come from the same pattern that names the scene nodes,
 * and the first icon of each group also fires the progressive bar splash event.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FlyIcon
{
    public class FlyIconFeatureActionBuilder : IFlyIconFeatureActionBuilder
    {
        private readonly string _targetId;
        private readonly int _flyDuration;
        private readonly string _flyItemIdPattern;

        public FlyIconFeatureActionBuilder(string targetId, int flyDuration, string flyItemIdPattern)
        {
            _targetId = targetId;
            _flyDuration = flyDuration;
            _flyItemIdPattern = flyItemIdPattern;
        }

        public AbstractIntervalAction BuildFlyIconAction(FlyIconFeatureDto dto, IActionFactoryContainer container)
        {
            var parallelBuilder = AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateParallel(container);
                        
            foreach (var group in dto.FlyIconInfoGroups)
            {
                // i indexes icons within one group, so with the default pattern item{0}_{1}, icon
                // id 5 yields item5_0, item5_1 and so on.
                for (int i = 0; i < group.Value.Length; i++)
                {
                    // This id must equal the ids that FlyIconFeatureComponent creates through
                    // FlyItemIdPattern, otherwise the animation refers to nodes that do not exist.
                    var itemId = string.Format(_flyItemIdPattern, group.Key, i);
                    var info = group.Value[i];
                    parallelBuilder.Group
                        .Series()
                            .Position.ChangePositionOnReels(itemId, info.GameFieldIndex, info.ReelIndex, info.LineIndex)
                            .Group.Parallel(AnimationBuilder.Contracts.Builders.ParallelType.Wait)
                                .State.WaitState(itemId, "show")
                                .Move.MoveToObjectWithDuration(itemId, _targetId, _flyDuration)
                            .Group.End()
                            .State.ChangeState(itemId, "default", false);

                    // The series opened above is still open, so the splash is added only to the
                    // first icon of each group, after its state change; End below then closes that
                    // series.
                    if (i == 0)
                    {
                        parallelBuilder.Event.DispatchEvent("ProgressiveBarSplash", null);
                    }

                    parallelBuilder.Group.End();
                }
            }
            
            return parallelBuilder.Build();
        }
   }
}
