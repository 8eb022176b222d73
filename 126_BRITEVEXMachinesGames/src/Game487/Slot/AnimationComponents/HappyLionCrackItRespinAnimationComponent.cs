/*
 * Builds the respin animation sequences for the crack-it border, chain reaction, adjacent chips
 * and coins grab features, around the sequences the base respin component builds. RespinPassed in
 * the current response chooses between the animated and the static crack-it border and decides
 * whether the chain reaction animates on each respin. The end-of-respins sequence plays the
 * jackpot and end sets, then disposes the feature resources last. HandleEvent closes the personal
 * jackpot popups when the coin-grab win popup is shown, and still passes every event to the base
 * handler.
 */
using ApiCommunication.NETStandard.Response.Spin.Results.Combined;
using EventBus;
using EventBus.Extensions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.SlotEventDispatcher;
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;

namespace BRITEVEX.Machines.Games.Game487.Slot.AnimationComponents
{
    internal class HappyLionCrackItRespinAnimationComponent : CashSlotRespinAnimationComponent
    {
        private readonly IEventBusService _eventBusService;

        public HappyLionCrackItRespinAnimationComponent(MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            MultiIndependentReelEngineEventSystemComponent engineComponent,
            IEventBusService eventBusService) : base(machinesEventAggregator, reelsAnimationBuilderComponent, engineComponent)
        {
            _eventBusService = eventBusService;
        }

        protected override AbstractIntervalAction BuildRespinsLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            builder.AddSetIfFeatureAvailable("NudgingWildFeature", "Show Set");
            builder.AddSetIfFeatureAvailable("AdjacentChipsFeatureSetId", "Show Set");

            // Border and chain reaction animations play on every respin after the first; with
            // RespinPassed 0 only the show sets, EachSpin and the delay run.
            if (CurrentResponse.Respin.RespinPassed > 0)
            {
                builder.AddSetIfFeatureAvailable("CrackItAnimationFeatureSetId", "CrackItAnimationBorderAnimationId");
                builder.AddSetIfFeatureAvailable("ChainReactionFeatureSetId", "Anim Set");
            }

            builder.AddAction(FeaturesEventDto.GetAnimationById("Respin", "EachSpin"));
            builder.AddAction(GetDelay());

            return builder.Build();
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "ShowWinCoinGrabPopupEvent"))
            {
                // The event is not consumed: base.HandleEvent still receives it and decides the
                // return value.
                _eventBusService.PublishSimple("InternalSlot", "PersonalJackpots.CloseAllPopups");
            }
            return base.HandleEvent(e);
        }

        protected override AbstractIntervalAction BuildRespinsToMakeRequestAnimation()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // When adjacent chips are present, the sequence first waits until the green_bg_anim
            // node's state machine reaches "hide"; the node is looked up through the lambda in
            // StateMachineSource rather than when this method runs.
            builder.AddActionIfFeatureAvailable("AdjacentChipsFeatureSetId",
                new WaitStateAction("hide", new StateMachineSource(() => GameEnvironment.RootScene.BfSearch<ControlNode>("green_bg_anim").StateMachine)));

            var gameStateRespinToMakeRequestBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            // Example: RespinPassed 0 on a spin that is not the start game uses the animated
            // border, while RespinPassed 2, or the start game, uses the static border.
            if (CurrentResponse.Respin.RespinPassed <= 0 && !(CurrentResponse.Spin.IsStartGame))
            {
                gameStateRespinToMakeRequestBuilder.AddSetIfFeatureAvailable("CrackItAnimationFeatureSetId", "CrackItAnimationBorderAnimationId");
            }
            else
            {
                gameStateRespinToMakeRequestBuilder.AddSetIfFeatureAvailable("CrackItAnimationFeatureSetId", "CrackItStaticAnimationBorderAnimationId");
            }

            // The chain reaction update runs in parallel with the border step, and adjacent chips
            // are disposed only after both finish.
            gameStateRespinToMakeRequestBuilder.AddSetIfFeatureAvailable("ChainReactionFeatureSetId", "Update Set");

            builder.AppendBuilder(gameStateRespinToMakeRequestBuilder);
            builder.AddSetIfFeatureAvailable("AdjacentChipsFeatureSetId", "DisposeActions");
            builder.Add(base.BuildRespinsToMakeRequestAnimation());
            return builder.Build();
        }

        protected override AbstractIntervalAction BuildStopToEndRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // The grand jackpot set plays first, then the border and the chain reaction animation
            // together, then the end sets.
            builder.AddSetIfFeatureAvailable("CoinsGrabFeature", "GrandJackpotSetId");

            var parallelBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            parallelBuilder.AddSetIfFeatureAvailable("CrackItAnimationFeatureSetId", "CrackItAnimationBorderAnimationId");
            parallelBuilder.AddSetIfFeatureAvailable("ChainReactionFeatureSetId", "Anim Set");
 
            builder.AppendBuilder(parallelBuilder);

            if (FeaturesEventDto.IsFeatureAvailable("CoinsGrabFeature"))
            {
                // The reset step is a zero-duration empty action unless JackpotFeatureId names a
                // feature, in which case that feature's Reset Set is used.
                var resetMethodAction = JackpotFeatureId == string.Empty
                    ? (AbstractIntervalAction)new EmptyIntervalAction(0f)
                    : FeaturesEventDto.GetAnimationById(JackpotFeatureId, "Reset Set");

                // The chain reaction and coins grab end sets play together, and
                // RunWithDisabledBottomPanel is also given the reset action.
                var experimentBuilder = ParallelActionBuilder.CreateActionBuilder();

                experimentBuilder.Add(FeaturesEventDto.GetAnimationById("ChainReactionFeatureSetId", "End Set"));
                experimentBuilder.Add(FeaturesEventDto.GetAnimationById("CoinsGrabFeature", "End Set"));

                builder.Add(RunWithDisabledBottomPanel(experimentBuilder.Build(), resetMethodAction));
            }
            else
            {
                // Without coins grab, only the generic Respin end set plays, with the bottom panel
                // disabled.
                builder.Add(RunWithDisabledBottomPanel(FeaturesEventDto.GetAnimationById("Respin", "End Set")));
            }

            builder.AddSetIfFeatureAvailable("ChainReactionFeatureSetId", "DisposeActions");

            // Crack-it resources are removed last, after every step that uses the border
            // animations.
            builder.AddSetIfFeatureAvailable("CrackItAnimationFeatureSetId", "CrackItAnimationRemoveResources");
            return builder.Build();
        }

        protected override AbstractIntervalAction BuildInitToRespinsRecoveryAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // After recovery the chain reaction and the border are brought back before the base
            // recovery animation.
            builder.AddSetIfFeatureAvailable("ChainReactionFeatureSetId", "Anim Set");
            builder.AddSetIfFeatureAvailable("CrackItAnimationFeatureSetId", "CrackItAnimationBorderAnimationId");
            builder.Add(base.BuildInitToRespinsRecoveryAnimation(currentResponse, previousResponse));

            return builder.Build();
        }

        public override AbstractIntervalAction BuildImmediatelyStopToStopAnimation()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // Adjacent chips are shown before the base immediate-stop animation, so a forced stop
            // still shows them.
            builder.AddSetIfFeatureAvailable("AdjacentChipsFeatureSetId", "Show Set");
            builder.Add(base.BuildImmediatelyStopToStopAnimation());

            return builder.Build();
        }
    }
}
