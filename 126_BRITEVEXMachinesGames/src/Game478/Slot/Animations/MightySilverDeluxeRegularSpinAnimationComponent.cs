/*
 * Builds the animations a regular spin plays at startup, after the reels stop and around win
 * lines, on top of the data-driven base component. At initialization it swaps the init-to-idle
 * transition for a series that starts the bonus game feature, resumes the state machine, publishes
 * a restore-finished activity message and then runs the init-to-idle action that was set before.
 * After the reels stop it adds wild icon animations taken from the first reel engine. After the
 * general win lines it starts the bonus feature only when bonus games are stored.
 */
using EventBus;
using EventBus.Extensions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Games.Game478.Slot.GameStateMachine;
using BRITEVEX.Machines.Games.Game478.Slot.ReelsEngine;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

namespace BRITEVEX.Machines.Games.Game478.Slot.Animations
{
    internal class MightySilverDeluxeRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        private readonly IBonusGameStorage _bonusGameStorage;
        private readonly IEventBusService _eventBusService;
        private readonly AnimationPlayer.Contracts.IChannelControllable _animationPlayer;
        /// <summary>
        /// Only ReelEngines[0] is read from this component, to find the wild icons.
        /// </summary>
        private MightySilverDeluxeReelEngineComponent _reelEngineComponent;

        public MightySilverDeluxeRegularSpinAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, IBonusGameStorage bonusGameStorage, IEventBusService eventBusService, AnimationPlayerComponent animationPlayerComponent, MightySilverDeluxeReelEngineComponent reelEngineComponent, ArtEngineComponent artMainEngine = null)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _bonusGameStorage = bonusGameStorage;
            _eventBusService = eventBusService;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _reelEngineComponent = reelEngineComponent;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The lambda captures the builder, so Build runs each time the lazy animation is
            // requested rather than here.
            IActionBuilder restoreBonusActionBuilder = SeriesActionBuilder.CreateActionBuilder();
            restoreBonusActionBuilder.Add(new StartFeatureAction("BonusGameFeature", 0, GameEnvironment.SlotEventDispatcher));
            restoreBonusActionBuilder.Add(new FuncIntervalAction(() => StateMachine.Resume()));
            restoreBonusActionBuilder.Add(new FuncIntervalAction(() => _eventBusService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "RestoreBonusFlowFinished")));
            // The previous InitToIdle action is read once, at initialization, and placed last so
            // the old transition still runs after the bonus restore; if none was set, a
            // zero-length empty action keeps the series valid.
            restoreBonusActionBuilder.Add(StateMachine.InitToIdle.Action ?? new EmptyIntervalAction(0));

            StateMachine.InitToIdle.SetLazyAnimation(() => restoreBonusActionBuilder.Build());
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            var featureActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            var mightySilverDeluxeAnimationBuilder = new MightySilverDeluxeAnimationBuilder();
            var wildFeatureAnimation = mightySilverDeluxeAnimationBuilder.GetWildIconsAnimation(CurrentResponse, _reelEngineComponent.ReelEngines[0]);

            // The wild animation is kept only when it is a single icon animation or a parallel
            // group; for any other returned type nothing is added, so the bottom panel is not
            // disabled either and the built series is empty.
            if (wildFeatureAnimation is PlayIconAnimationAction || wildFeatureAnimation is ParallelInterval)
            {
                featureActionBuilder.Add(GetDisableBottomPanelAction());
                featureActionBuilder.Add(wildFeatureAnimation);
            }

            return featureActionBuilder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines()
        {
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // Both the special-icon win line set and the start-and-resume pair are gated on the
            // same HasBonusGames flag, while the base win-line feature animation is always
            // appended; with no stored bonus games the result is just the base sequence.
            actionBuilder.AddIf(_bonusGameStorage.HasBonusGames, FeaturesEventDto.GetAnimationById("Win Lines", "Special icons win line animation Set"));

            actionBuilder.AddActionsIf(_bonusGameStorage.HasBonusGames, new StartFeatureAction("BonusGameFeature", 0, GameEnvironment.SlotEventDispatcher), new FuncIntervalAction(() => StateMachine.Resume()));
            actionBuilder.AddAction(base.GetFeatureAnimationAfterGeneralWinLines());

            return actionBuilder.Build();
        }


        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            // Only the RepeatWin "Anim Set" plays before win lines; the base implementation is not
            // called.
            return FeaturesEventDto.GetAnimationById("RepeatWin", "Anim Set");
        }
    }
}
