/*
 * Builds the Game502 respin animations by wrapping the base cash-slot respin sequences with
 * feature sets from FeaturesEventDto, jackpot popups, bottom-panel enable and disable steps, and
 * personal-jackpot messages on the event bus. A _changeNodes flag links the state machine to the
 * reel-start step: entering a respin round sets it, and the next reel start resets the repeat-win
 * panel and the progress cells once, then clears it. AddConfiguration must run before
 * OnInitialize, since initialization and most build methods read _configuration directly. Some
 * steps, such as node state changes and event bus publishes, run while a sequence is being built
 * rather than when it plays.
 */
using Core.Controllers.Infra.Events;
using EventBus;
using EventBus.Extensions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Games.Game502.Slot.GameStateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
using BRITEVEX.Machines.Slots.Games.Common.ManualBalance;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Games.Game502.Slot.AnimationComponents
{
    /// <summary>
    /// Class responsible for respin animation of <see cref="Game502" />.
    /// </summary>
    internal class SweetToothRespinAnimationComponent : CashSlotRespinAnimationComponent
    {
        private const string NodeTemplate = "progress_cell_{0}";
        private const string AnimationStaticCoinGrabId = "static_CG";
        /// <summary>
        /// The loop in ChangeAllNodesState includes this bound, so it visits progress_cell_0
        /// through progress_cell_28, 29 ids in all.
        /// </summary>
        private const int maxNodes = 28;
        private readonly IEventBusService _eventBusService;

        private ISlotComponents502Configuration _configuration;
        private ControlNode _repeatWinPanel;
        private readonly PersonalJackpotPopupAnimationComponent _jackpotPopupAnimationComponent;
        /// <summary>
        /// Starts true, so the first reel start of the first respin round resets the nodes.
        /// BuildIdleToBeginRespins sets it again, and ChangeAllNodesState clears it.
        /// </summary>
        private bool _changeNodes = true;

        public SweetToothRespinAnimationComponent(PersonalJackpotPopupAnimationComponent jackpotPopupAnimationComponent,
                                                  MachinesEventAggregator machinesEventAggregator,
                                                  ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
                                                  MultiIndependentReelEngineEventSystemComponent engineComponent,
                                                  IEventBusService eventBusService)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, engineComponent)
        {
            _eventBusService = eventBusService;
            _jackpotPopupAnimationComponent = jackpotPopupAnimationComponent;
        }

        public void AddConfiguration(ISlotComponents502Configuration configuration)
        {
            _configuration = configuration;
        }

        public override AbstractIntervalAction BuildImmediatelyStopToStopAnimation()
        {
            ICompositeActionBuilder actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // The last-icon anticipation set is queued ahead of the base immediate-stop sequence,
            // so it plays first.
            actionBuilder.AddSetIfFeatureAvailable(@"LastIconInRowAnticipationFeature", "Anim Set");

            actionBuilder.Add(base.BuildImmediatelyStopToStopAnimation());

            return actionBuilder.Build();
        }

        private AbstractIntervalAction BuildIdleToBeginRespins()
        {                        
            // Only re-arms the node reset for the next reel start. The returned animation does
            // nothing.
            _changeNodes = true;
            return new EmptyIntervalAction();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The cast throws InvalidCastException if the game state machine is any other type.
            // All three transitions into a respin round share one lazy animation, so each of them
            // re-arms the node reset.
            var stayExtendedGameStateMachine = (SweetToothExtendedGameStateMachine<SpinResponseEx>)GameEnvironment.GameStateMachine;
            stayExtendedGameStateMachine.IdleToBeginRespin.SetLazyAnimation(BuildIdleToBeginRespins);
            stayExtendedGameStateMachine.FreeSpinsToBeginRespin.SetLazyAnimation(BuildIdleToBeginRespins);
            stayExtendedGameStateMachine.FreeSpinsBeginToBeginRespin.SetLazyAnimation(BuildIdleToBeginRespins);
            // Looked up once, at initialization. If no node has this id, the field stays null and
            // the reset in GetFeatureAnimationBeforeReelsStart skips the panel.
            _repeatWinPanel = GameEnvironment.RootScene.FindById<ControlNode>(_configuration.RepeatWinNode); 
        }

        protected override AbstractIntervalAction BuildStopToBeginRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            ICompositeActionBuilder actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            actionBuilder.Add(base.BuildStopToBeginRespinsAnimation(currentResponse, previousResponse));

            actionBuilder.AddSetIfFeatureAvailable("Fast Cash", "sound_anim");

            actionBuilder.AddSetIfFeatureAvailable("LastIconInRowAnticipationFeature", "Anim Set");

            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeReelsStart()
        {
            ICompositeActionBuilder actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            actionBuilder.Add(GetEnableBottomPanelAction());            

            // True only on the first reel start after entering a respin round. The panel and cell
            // states change at once during this call, not as a queued action.
            if (_changeNodes)
            {
                if (_repeatWinPanel != null)
                    _repeatWinPanel.ToState(_configuration.AnimDefaultState);

                ChangeAllNodesState(AnimationStaticCoinGrabId);
                actionBuilder.AddSetIfFeatureAvailable("RespinBackgroundSoundFeature", "RespinPlaySpinSoundFeature");
            }

            // Dispatched here with no amount, while the end-of-respins sequence dispatches the
            // same event type with the captured win amount.
            actionBuilder.Add(new DispatchEventAction(
                                              GameEnvironment.SlotEventDispatcher,
                                              new ManualWinAmountEvent()));

            actionBuilder.AddSetIfFeatureAvailable("CoinsGrabFeature", "Intro Set");           

            // Published at build time on every call, so each reel start in a respin round sends
            // the configured jackpot panel info again.
            _eventBusService.Publish("BRITEVEX.PersonalJackpots", "PersonalJackpots.AddAdditionalPanel", _configuration.JackpotPanelInfo);

            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction BuildInitToRespinsRecoveryAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            ICompositeActionBuilder actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // For recovery into respins, the anticipation sets and the jackpot popup animation
            // play before the base recovery animation.
            actionBuilder.AddSetIfFeatureAvailable(@"JackpotWinAnticipationFeature", "Show Set");
            actionBuilder.AddSetIfFeatureAvailable(@"LastIconInRowAnticipationFeature", "Anim Set");

            actionBuilder.Add(_jackpotPopupAnimationComponent.ShowJackpotPopupAnimation(GetEnableBottomPanelAction()));

            actionBuilder.Add(base.BuildInitToRespinsRecoveryAnimation(currentResponse, previousResponse));

            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction BuildRespinsLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // Uses a parallel builder, so the jackpot anticipation show set plays at the same time
            // as the base line animation instead of before it.
            ICompositeActionBuilder actionBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            actionBuilder.AddSetIfFeatureAvailable(@"JackpotWinAnticipationFeature", "Show Set");
                                                   
            actionBuilder.Add(base.BuildRespinsLineAnimation(currentResponse, previousResponse));

            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction BuildStopToRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            ICompositeActionBuilder actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            actionBuilder.AddSetIfFeatureAvailable("LastIconInRowAnticipationFeature", "Anim Set");
            actionBuilder.Add(base.BuildStopToRespinsAnimation(currentResponse, previousResponse));
            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction BuildStopToEndRespinsAnimation(SpinResponseEx currentResponse,
                                                                                           SpinResponseEx previousResponse)
        {
            ICompositeActionBuilder actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            actionBuilder.AddSetIfFeatureAvailable(@"RepeatWin", "Reset Set");

            // Read while the sequence is built, so the amount dispatched near the end comes from
            // the response passed in now.
            var repeatWinAmount = currentResponse.WinAmount;

            actionBuilder.AddSetIfFeatureAvailable(@"LastIconInRowAnticipationFeature", "Hide Set");

            actionBuilder.AddSetIfFeatureAvailable(@"JackpotWinAnticipationFeature", "Show Set");

            actionBuilder.AddSetIfFeatureAvailable(@"CoinsGrabFeature", "Update Set");

            // Waits the configured delay, cast to float for DelayAction, between the coins-grab
            // update and disabling the bottom panel before the jackpot popups.
            actionBuilder.Add(new DelayAction((float)_configuration.DelayBeforeShowJackpotPopups));

            actionBuilder.Add(GetDisableBottomPanelAction());

            // The bottom panel stays disabled from the previous step while the popups show. The
            // enable action is handed to the popup component, and a second enable follows later in
            // this sequence.
            actionBuilder.Add(_jackpotPopupAnimationComponent.ShowJackpotPopupAnimation(GetEnableBottomPanelAction()));

            actionBuilder.AddSetIfFeatureAvailable(@"JackpotWinAnticipationFeature", "end");

            actionBuilder.AddSetIfFeatureAvailable(@"CoinsGrabFeature", "End Set");            

            actionBuilder.Add(new DispatchEventAction(
                                              GameEnvironment.SlotEventDispatcher,
                                              new ManualWinAmountEvent(repeatWinAmount)));

            actionBuilder.AddSetIfFeatureAvailable(@"RespinBackgroundSoundFeature", "RespinStopSpinSoundFeature");

            actionBuilder.Add(GetEnableBottomPanelAction());

            // Runs immediately during this build call, so the panel removal message goes out
            // before any of the queued steps play.
            _eventBusService.Publish("BRITEVEX.PersonalJackpots", "PersonalJackpots.RemoveAdditionalPanel", new[] { _configuration.DisposeJackpotPanelEvent });

            // Deferred in a FuncIntervalAction, so the custom-order popup event is dispatched only
            // after the earlier steps of this series, including the win amount dispatch.
            actionBuilder.Add(new FuncIntervalAction(() =>
                                                     Parent.DispatchDivingEvent(
                                                                                 new ShowPopupInCustomOrderEvent())));

            return actionBuilder.Build();
        }

        /// <summary>
        /// The override is empty, so no base implementation runs when the end-respins-to-idle
        /// transition finishes.
        /// </summary>
        protected override void OnEndRespinsToIdleFinished()
        {
        }        

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            // Without the jackpot anticipation feature, nothing happens to the bottom panel after
            // the reels stop. With it, the panel is disabled until a later enable step.
            if (!FeaturesEventDto.IsFeatureAvailable("JackpotWinAnticipationFeature"))
                return new EmptyIntervalAction();

            return GetDisableBottomPanelAction();
        }

        protected override bool HandleEvent(IEvent e)
        {
            // The event still goes to base.HandleEvent after the close-popups message is
            // published, so base handling and the return value are unchanged.
            if (SimpleEventWithId.IsSimpleEvent(e, "ShowWinCoinGrabPopupEvent"))
            {
                _eventBusService.PublishSimple("InternalSlot", "PersonalJackpots.CloseAllPopups");
            }

            return base.HandleEvent(e);
        }

        private void ChangeAllNodesState(string state)
        {
            // Cells that are not found are skipped. For example, with static_CG every found cell
            // from 0 to 28 switches to that state, and the flag is cleared afterwards even if no
            // cell was found.
            for (var i = 0; i <= maxNodes; i++)
            {
                ControlNode node = GameEnvironment.RootScene.FindById<ControlNode>(string.Format(NodeTemplate, i));
                if (node != null)
                    node.ToState(state);
            }
            _changeNodes = false;
        }
    }
}
