/*
 * Builds the fly-icon animation. Every icon in every group is placed on its reel position, shown,
 * and flown to a target object in parallel with the others. Each icon gets its own series:
 * position on reels; then in parallel an optional splash event, the "show" state and the move;
 * then a "FlyIconEnded" event and a return to "default". The "ProgressiveBarSplash" event is
 * dispatched only for the first icon of each group.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories.AnimationActions.AnimationSource;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FlyIcon;
using BRITEVEX.Machines.Slots.Games.Common.Features.ProgressiveMeter.Animations;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Extensions;
using Splash = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

namespace BRITEVEX.Machines.Games.Game444.Slot.FlyIcon
{
    
    public class MyDearPuppyFlyIconFeatureActionBuilder : IFlyIconFeatureActionBuilder
    {
        /// <summary>
        /// Id of the scene object every icon flies to.
        /// </summary>
        private readonly string _targetId;
        /// <summary>
        /// Passed unchanged to MoveToObjectWithDuration for every icon.
        /// </summary>
        private readonly int _flyDuration;

        public MyDearPuppyFlyIconFeatureActionBuilder(string targetId, int flyDuration)
        {
            _targetId = targetId;
            _flyDuration = flyDuration;
        }
        
        public AbstractIntervalAction BuildFlyIconAction(
            FlyIconFeatureDto dto,
            IActionFactoryContainer container)
        {
            // The root is parallel, so all icons across all groups fly at the same time rather
            // than one after another.
            IAnimationBuilder builder = Splash.CreateParallel(container);

            foreach (KeyValuePair<int, ReelLinePositionIconInfo[]> flyIconsInfo in dto.FlyIconInfoGroups)
            {
                var icons = flyIconsInfo.Value;

                for (int iconIndex = 0; iconIndex < icons.Length; iconIndex++)
                {
                    // The node id is formed from the group key and the icon's position in its
                    // group. For example, group key 2 and icon index 1 give "item_2_1", and that
                    // node must exist for the icon to animate.
                    string id = $"item_{flyIconsInfo.Key}_{iconIndex}";
                    var icon = icons[iconIndex];

                    // "FlyIconEnded" is dispatched once per icon, after its move finishes. A group
                    // of three icons therefore raises it three times.
                    builder.Group.Series()
                            .Position.ChangePositionOnReels(id, icon.GameFieldIndex, icon.ReelIndex, icon.LineIndex)
                            .Group.Parallel()
                                .General.Custom(ProgressiveBarSplash(container, skip: iconIndex != 0))

                                .State.WaitState(id, "show")
                                .Move.MoveToObjectWithDuration(id, _targetId, _flyDuration)
                            .Group.End()
                            
                            .Event.DispatchEvent("FlyIconEnded")
                            .State.ChangeState(id, "default")
                            .Group.End();
                }
            }

            return builder.Build();
        }
        
        /// <summary>
        /// Always returns an action. When skip is true it is an empty parallel group, so every
        /// icon's parallel block has the same shape and only the first icon of a group emits the
        /// splash.
        /// </summary>
        private AbstractIntervalAction ProgressiveBarSplash(IActionFactoryContainer container, bool skip)
        {
            IAnimationBuilder builder = Splash.CreateParallel(container);
            if (!skip)
            {
                builder.Event.DispatchEvent("ProgressiveBarSplash");
            }

            return builder.Build();
        }
    }
}
