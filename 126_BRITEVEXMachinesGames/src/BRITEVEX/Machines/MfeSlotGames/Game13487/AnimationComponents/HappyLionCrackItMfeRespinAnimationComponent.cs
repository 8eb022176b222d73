/*
 * Builds the respin animations for this cash slot by wrapping the stages of the base respin
 * component in extra feature-set steps for the crack-it border, the chain reaction set and the
 * coin grab set. Each builder method creates a composite action from FeaturesEventDto and queues
 * its own steps. It then either appends the base result or closes the stage itself, so the added
 * steps run in a fixed order around the base animation or in its place. Event handling adds one
 * publish on the event bus before the base class sees each event.
 */
using Core.Controllers.Infra.Events;
using EventBus;
using EventBus.Extensions;
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Games.Game487;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.IconAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.SlotEventDispatcher.EventData;
using BRITEVEX.Utils;

namespace BRITEVEX.Machines.MfeSlotGames.Game13487.AnimationComponents
{
    internal class HappyLionCrackItMfeRespinAnimationComponent : CashSlotRespinAnimationComponent
    {
        /// <summary>
        /// Used only by HandleEvent, to ask for all personal jackpot popups to close.
        /// </summary>
        private readonly IEventBusService _eventBusService;

        public HappyLionCrackItMfeRespinAnimationComponent(MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            MultiIndependentReelEngineEventSystemComponent  engineComponent, IEventBusService eventBusService) : base(machinesEventAggregator,
            reelsAnimationBuilderComponent, engineComponent)
        {
            _eventBusService = eventBusService;
        }

        /// <summary>
        /// Runs the chain reaction "Update Set" step first and the base stop animation after it, in
        /// one series.
        /// </summary>
        public override AbstractIntervalAction BuildImmediatelyStopToStopAnimation()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            builder.AddSetIfFeatureAvailable("ChainReactionFeatureSetId", "Update Set");
            builder.Add(base.BuildImmediatelyStopToStopAnimation());
            return builder.Build();
        }

        /// <summary>
        /// Builds one respin line. The border and chain reaction animation sets come first, once at
        /// least one respin has passed, followed by the "Respin" "EachSpin" animation and the
        /// GetDelay delay, all in series.
        /// </summary>
        protected override AbstractIntervalAction BuildRespinsLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // With RespinPassed at 0 both sets are skipped, so the first line only plays EachSpin
            // and the delay; at 1 or more the sets run in front.
            if (CurrentResponse.Respin.RespinPassed > 0)
            {
                builder.AddSetIfFeatureAvailable("CrackItAnimationFeatureSetId", "CrackItAnimationBorderAnimationId");
                builder.AddSetIfFeatureAvailable("ChainReactionFeatureSetId", "Anim Set");
            }
            
            builder.AddAction(FeaturesEventDto.GetAnimationById("Respin", "EachSpin"));
            builder.AddAction(GetDelay());

            return builder.Build();
        }

        /// <summary>
        /// Publishes the close-all-popups request when the win coin grab popup event arrives. Every
        /// event, that one included, still goes to the base handler, and its result is returned.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "ShowWinCoinGrabPopupEvent"))
            {
                _eventBusService.PublishSimple("InternalSlot",
                    "PersonalJackpots.CloseAllPopups");
            }
            return base.HandleEvent(e);
        }

        /// <summary>
        /// The border step and the chain reaction update step go into one parallel group, which
        /// runs before the base request animation in series.
        /// </summary>
        protected override AbstractIntervalAction BuildRespinsToMakeRequestAnimation()
        {
            var mainBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            var subBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            // A start-game response picks the animated border; any other response picks the static
            // border.
            subBuilder.AddSetIfFeatureAvailable("CrackItAnimationFeatureSetId",
                CurrentResponse.Spin.IsStartGame
                    ? "CrackItAnimationBorderAnimationId"
                    : "CrackItStaticAnimationBorderAnimationId");
            subBuilder.AddSetIfFeatureAvailable("ChainReactionFeatureSetId", "Update Set");
            mainBuilder.AppendBuilder(subBuilder);

            mainBuilder.Add(base.BuildRespinsToMakeRequestAnimation());
            return mainBuilder.Build();
        }

        /// <summary>
        /// Ends the respins as a series: first the coin grab grand jackpot set, then the border and
        /// chain reaction animation sets side by side, then a closing step chosen by whether the
        /// coin grab feature is available.
        /// </summary>
        protected override AbstractIntervalAction BuildStopToEndRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var action = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            action.AddSetIfFeatureAvailable("CoinsGrabFeature", "GrandJackpotSetId");
            
            var parallelBuilder =
                CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            parallelBuilder.AddSetIfFeatureAvailable("CrackItAnimationFeatureSetId",
                        "CrackItAnimationBorderAnimationId");
            parallelBuilder.AddSetIfFeatureAvailable("ChainReactionFeatureSetId", "Anim Set");

            action.AppendBuilder(parallelBuilder);

            if (FeaturesEventDto.IsFeatureAvailable("CoinsGrabFeature"))
            {
                // With an empty JackpotFeatureId, a zero-length empty action takes the place of
                // the jackpot "Reset Set" animation, so no lookup is made with that id.
                var jackpotFeatureAction = JackpotFeatureId == string.Empty
                    ? new EmptyIntervalAction(0)
                    : FeaturesEventDto.GetAnimationById(JackpotFeatureId, "Reset Set");
                
                var succesBuilder = ParallelActionBuilder.CreateActionBuilder();
                
                // The chain reaction and coin grab end sets run in parallel, and the group goes to
                // RunWithDisabledBottomPanel together with the jackpot action.
                succesBuilder.Add(FeaturesEventDto.GetAnimationById("ChainReactionFeatureSetId", "End Set"));
                succesBuilder.Add(FeaturesEventDto.GetAnimationById("CoinsGrabFeature", "End Set"));
                action.Add(RunWithDisabledBottomPanel(succesBuilder.Build(), jackpotFeatureAction));
            }
            else
            {
                action.Add(RunWithDisabledBottomPanel(
                    FeaturesEventDto.GetAnimationById("Respin", "End Set")));
            }

            return action.Build();
        }
        
        /// <summary>
        /// Recovery into respins shows the welcome popup first when the condition below holds, then
        /// runs the chain reaction animation set, then the base recovery animation.
        /// </summary>
        protected override AbstractIntervalAction BuildInitToRespinsRecoveryAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // For example, a recovered start game at RespinPassed 0 gets the popup, while the same
            // game at RespinPassed 2 goes straight to the set.
            if (currentResponse.Spin.IsStartGame && currentResponse.Respin.RespinPassed == 0)
            {
                builder.Add(new ShowPopupAction("ShowWelcomeCoinGrabPopupEvent", GameEnvironment.SlotEventDispatcher));
            }
            builder.AddSetIfFeatureAvailable("ChainReactionFeatureSetId", "Anim Set");
            builder.Add(base.BuildInitToRespinsRecoveryAnimation(currentResponse, previousResponse));
            return builder.Build();
        }
    }
}
