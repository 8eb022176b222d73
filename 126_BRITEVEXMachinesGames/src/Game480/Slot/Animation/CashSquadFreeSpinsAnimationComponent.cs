/*
 * Customises the cash-slot free-spin animation sequence for this game's reel engines. When
 * ExpandingWildFeature is available, the bottom panel is disabled after the reels stop and
 * re-enabled before win lines once its Start Set has played. The cheat area is then disabled
 * around a second Start Set and the super stack animation. Ending free spins starts two named
 * features and waits for the reel engine's animation channel to stop. Recovery into free spins
 * rebuilds the big icon from the response's view reels only when the mode maps to engine 6.
 */
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Games.Game480.Slot.MultiEngine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.IconsAnimation;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents.BigIcons;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.Machines.Games.Game480.Slot.Animation
{
    internal class CashSquadFreeSpinsAnimationComponent : CashSlotFreeSpinsAnimationComponent
    {
        private readonly CashSquadReelEngineComponent _reelEngineComponent;
        private readonly IChannelControllable _animationPlayer; 
        /// <summary>
        /// This field is dereferenced unconditionally in GetFeatureAnimationBeforeWinLines and
        /// never assigned in this class, so it must be set before that method runs or the call
        /// throws NullReferenceException.
        /// </summary>
        public IAnimationBuilderBase SuperStackAnimationBuilder;
        /// <summary>
        /// Used only by the free-spin recovery animation and set from outside this class.
        /// </summary>
        public CashSlotBigIconsContext CashSlotsBigIconsContext;

        public CashSquadFreeSpinsAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            PromotionsRepositoryComponent promotionsRepositoryComponent,
            CashSquadReelEngineComponent reelEngineComponent,
            AnimationPlayerComponent animationPlayerComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, promotionsRepositoryComponent)
        {
            _reelEngineComponent = reelEngineComponent;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The method is passed as a delegate, so the recovery animation reads CurrentResponse
            // when the state machine invokes it, not at initialization.
            GameEnvironment.GameStateMachine.FreeSpinRecoveryToFreeSpin.SetLazyAnimation(FreeSpinRecoveryToFreeSpinAnimation);
        }

        protected override bool IsFirstFreeSpin(SpinResponseEx spinResponseEx)
        {
            // Both conditions must hold, and because && short-circuits, the base check is skipped
            // when the mode id is not one of VegasFreeSpinModeIds.
            return CashSquadConstants.VegasFreeSpinModeIds.Contains(spinResponseEx.FreeSpinModeId)
                   && base.IsFirstFreeSpin(spinResponseEx);
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // The bottom panel is disabled only when ExpandingWildFeature is available;
            // GetFeatureAnimationBeforeWinLines re-enables it under the same condition, so the two
            // must stay paired.
            builder.AddActionIfFeatureAvailable(
                "ExpandingWildFeature",
                new RunCommandAction(new DisableBottomPanelCommand(MachinesEventAggregator.DisableBottomPanel)));
            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            builder.AddSetIfFeatureAvailable("ExpandingWildFeature", "Start Set");
            builder.AddActionIfFeatureAvailable(
                "ExpandingWildFeature",
                new RunCommandAction(new EnableBottomPanelCommand(MachinesEventAggregator.EnableBottomPanel)));
            // This step runs whether or not ExpandingWildFeature is available, after the gated
            // steps above; the super stack animation plays inside the cheat-area bracket, after
            // the Start Set.
            builder.Add(new SeriesAction(
                new RunCommandAction(new DisableBottomPanelCommand(null, MachinesEventAggregator.DisableCheatArea)),
                new GetFeatureAnimationCommand(
                        FeaturesEventDto,
                        "Expanding Wild",
                        "Start Set")
                    .GetCommandResult(),
                SuperStackAnimationBuilder.GetFeatureAnimation(FeaturesEventDto),
                new RunCommandAction(new EnableBottomPanelCommand(null, MachinesEventAggregator.EnableChaetArea))));
            return builder.Build();
        }

        protected override AbstractIntervalAction BuildEndFreeSpinToIdle()
        {
            // The wait comes last, so the transition to idle does not finish until the channel
            // named "CashSquadReelEngineComponent" (the plain class name from nameof) stops on the
            // animation player.
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto)
                .AddAction(new StartFeatureAction("CashSquadMultiFeatureId", 0, GameEnvironment.SlotEventDispatcher, null))
                .AddAction(new StartFeatureAction("CashSquadFeatureQueueId", 0, GameEnvironment.SlotEventDispatcher, null))
                .AddAction(new WaitForChannelStopAction(nameof(CashSquadReelEngineComponent),_animationPlayer));
            return builder.Build();
        }

        private AbstractIntervalAction FreeSpinRecoveryToFreeSpinAnimation()
        {
            // The free-spin mode id is mapped to an engine id, which selects both the sub-reels
            // cut from the full view reels and the reel engine used below.
            var currentModeId = CashSquadConstants.EngineByFsModeId[CurrentResponse.Spin.FreeSpinsModeId];
            var viewReels = _reelEngineComponent.ExtractSubViewReels(currentModeId, CurrentResponse.ViewReels);

            // Only engine id 6 rebuilds a big icon, from a copy of the extracted reels; any other
            // id yields an empty action, though the reels are still extracted.
            return currentModeId != 6
                ? (AbstractIntervalAction)new EmptyIntervalAction()
                : new CreateBigIconOnViewReelCommand(
                        viewReels.CopyReels(), _reelEngineComponent.ReelEngines[currentModeId],
                        CashSlotsBigIconsContext, true)
                    .GetCommandResult();
        }
    }
}
