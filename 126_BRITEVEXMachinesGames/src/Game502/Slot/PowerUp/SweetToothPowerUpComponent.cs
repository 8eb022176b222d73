/*
 * Drives the power-up button, its tooltips, the inner circle logo and the mission panel from data
 * exchanged on "PowerUpTopic". OnStart publishes Initialize with the power-up configuration, whose
 * GameId OnInitialize fills in. A disabled reply tears the component down; otherwise the data
 * takes the Updated path, where it is stored and UpdatePanel runs. UpdatePanel waits until slot
 * and bet states are known, no spin is running and something changed, unless a respin just ended.
 * It then renders the first model present out of progress, bonus page and payment page.
 */
using EventBus;
using EventBus.Extensions;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using SF.Common.UI.Controls.V3.Factory;
using SF.Scene.Segmentation;
using BRITEVEX.Bonuses.API.Models.PowerUp;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Behaviors;
using BRITEVEX.Machines.Slots.Components.Common.Segmentation;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Components.Segmentation.Extensions;
using BRITEVEX.PowerUp.API;
using BRITEVEX.PowerUp.API.Contract;
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Controllers.Infra.Events;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Machines.Slots.Components.AssetsBinding;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Factories;
using BRITEVEX.Machines.Slots.Components.Segmentation.Events;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Machines.Games.Game502.Slot.PowerUp
{
    public class SweetToothPowerUpComponent : SlotComponentBase
    {
        private readonly IEventBusService _eventBusService;
        private readonly IHighlightingNodesComponentFactory _highlightingNodesComponentFactory;
        /// <summary>
        /// Bus subscriptions from OnInitialize; they are disposed together when the feature turns
        /// out disabled or the component is disposed.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;

        /// <summary>
        /// Cleared when a spin or free spin starts and recomputed from slot activity updates; while
        /// it is false, UpdatePanel renders nothing unless forced.
        /// </summary>
        private bool _canUpdateStatusPanel = true;
        private ContainerNode _powerUpButtonContainer;
        /// <summary>
        /// Hidden while a respin plays and shown again when it stops; its parent hosts the
        /// highlight shown with the first tooltip.
        /// </summary>
        private ContainerNode _powerUpVisibilityContainer;
        private ControlNode _innerCircleLogo;
        private ControlNode _firstTootlip;
        /// <summary>
        /// The button node currently wired by a render, or null after ResetBuyButton or a click.
        /// </summary>
        private AbstractButtonNode _buyButton;

        /// <summary>
        /// Latest data from Initialized or Updated; UpdatePanel returns at once while this is null.
        /// </summary>
        private IPowerUpData _powerUpData;
        /// <summary>
        /// Stays false until the first render, and only that render may show a first-time tooltip.
        /// </summary>
        private bool _isPowerUpInitialized;
        /// <summary>
        /// Set by new power-up data or a changed bet state and cleared after each render, so an
        /// unforced render needs something new.
        /// </summary>
        private bool _isNewUpdatesExist;
        /// <summary>
        /// Set when a respin stops, so the next UpdatePanel skips the state, activity and change
        /// checks; it still needs _powerUpData.
        /// </summary>
        private bool _isNeedToForceUpdatePanel;
        
        /// <summary>
        /// Limits the start event for a progress model with spins left to one publish; nothing in
        /// this class resets it.
        /// </summary>
        private bool _powerUpEventSent;

        /// <summary>
        /// Holds only the first slot state seen after NotStarted; see OnSlotStateChanged.
        /// </summary>
        private SlotState _lastSlotState;
        /// <summary>
        /// Last total bet state for the configured progressive bar segmentation;
        /// BelowMinimalBetThreshold locks the button.
        /// </summary>
        private SegmentationTotalBetChangedState _lastTotalBetState;
        
        private ISlotComponents502Configuration _configuration;

        public SweetToothPowerUpComponent(IEventBusService eventBusService, IHighlightingNodesComponentFactory highlightingNodesComponentFactory)
        {
            _eventBusService = eventBusService;
            _highlightingNodesComponentFactory = highlightingNodesComponentFactory;
            _subscriptions = new List<IDisposable>();
        }
        
        /// <summary>
        /// Must be called before OnInitialize, which reads _configuration straight away.
        /// </summary>
        public void AddConfiguration(ISlotComponents502Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override void OnInitialize()
        {
            // GameId is written into the power-up configuration that OnStart and OnStop publish.
            _configuration.PowerUpConfiguration.GameId = GameId;

            // These nodes must exist in the root scene, because later code uses them directly.
            _powerUpButtonContainer = GameEnvironment.RootScene.FindById<ContainerNode>(_configuration.PowerUpButtonContainerId);
            _powerUpVisibilityContainer = GameEnvironment.RootScene.FindById<ContainerNode>(_configuration.PowerUpVisibilityContainerId);
            _innerCircleLogo = GameEnvironment.RootScene.FindById<ControlNode>("InnerCircleLogo");
            // The button stays hidden until UpdatePanel renders data that is not empty.
            _powerUpButtonContainer.Visible = false;

            GameEnvironment.SlotState.StateChanged += OnSlotStateChanged;
            GameEnvironment.SlotState.StopGeneralRespin += OnStopGeneralRespin;
            GameEnvironment.SlotState.StartGeneralRespin += OnStartGeneralRespin;
            
            // Both Initialized and Updated end in OnPowerUpUpdated; Initialized may tear
            // everything down first.
            _subscriptions.Add(_eventBusService.Subscribe<IPowerUpData>("PowerUpTopic", "Initialized", OnPowerUpInitialized));
            _subscriptions.Add(_eventBusService.Subscribe<IPowerUpData>("PowerUpTopic", "Updated", OnPowerUpUpdated));
            _subscriptions.Add(_eventBusService.Subscribe<SlotActivityContext>("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated", OnSlotActivitiesUpdated));
            // A spin or free spin start blocks panel updates until slot activity reports no
            // activity or stopped reels.
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStarted", OnSlotSpinActivities));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "FreeSpinStarted", OnSlotSpinActivities));
        }

        private void OnStartGeneralRespin(SpinResponseEx respinseEx)
        {
            _powerUpVisibilityContainer.Visible = false;
            // The local copy and null-conditional call skip the event when no button is wired, as
            // after a click or a reset.
            var currentButton = _buyButton;
            currentButton?.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Shows the area again and publishes Update to ask for fresh data. It also sets the force
        /// flag, so the next UpdatePanel renders even if the usual checks would block it.
        /// </summary>
        private void OnStopGeneralRespin(SpinResponseEx responseEx)
        {
            _powerUpVisibilityContainer.Visible = true;
            _eventBusService.PublishSimple("PowerUpTopic", "Update");
            
            var currentButton = _buyButton;
            currentButton?.PostStateMachineEvent("up");
            
            _isNeedToForceUpdatePanel = true;
        }

        protected override void OnStart()
        {
           _eventBusService.Publish("PowerUpTopic", "Initialize", _configuration.PowerUpConfiguration);
        }

        private void OnPowerUpInitialized(IPowerUpData data)
        {
            // A disabled feature drops every bus subscription and slot state handler, unwires the
            // button and resets the logo, so no further bus or slot state callbacks arrive.
            if (!data.IsFeatureEnabled)
            {
                _subscriptions.DisposeAll();
                
                GameEnvironment.SlotState.StateChanged -= OnSlotStateChanged;
                GameEnvironment.SlotState.StopGeneralRespin -= OnStopGeneralRespin;
                GameEnvironment.SlotState.StartGeneralRespin -= OnStartGeneralRespin;
                
                ResetBuyButton();
                _innerCircleLogo.ToState("default");

                return;
            }

            // An enabled feature is then handled exactly like an Updated message.
            OnPowerUpUpdated(data);
        }
        
        private void OnSlotSpinActivities()
        {
            _canUpdateStatusPanel = false;
        }

        private void OnSlotActivitiesUpdated(SlotActivityContext context)
        {
            // Updates resume only when there is no slot activity or the reels have stopped, and
            // data that arrived meanwhile is rendered at once because its change flag is still
            // set.
            _canUpdateStatusPanel = context.NoSlotActivity || context.IsReelsStopped;

            if (_canUpdateStatusPanel && _powerUpData != null)
            {
                UpdatePanel();
            }
        }

        protected override bool HandleEvent(IEvent e)
        {
            // Only a change for the configured progressive bar segment counts, and a repeat of the
            // last state is ignored. For example, a move to BelowMinimalBetThreshold marks an
            // update and re-renders with the button locked.
            if (SegmentationTotalBetChangedEvent.TryGetSegmentState(e, _configuration.ProgressiveBarSegmentationId, out var state)
                && _lastTotalBetState != state)
            {
                _lastTotalBetState = state;
                _isNewUpdatesExist = true;
                UpdatePanel();
            }

            return false;
        }
        
        protected override void OnStop()
        {
            _eventBusService.Publish("PowerUpTopic", "Stop", _configuration.PowerUpConfiguration);
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();

            GameEnvironment.SlotState.StateChanged -= OnSlotStateChanged;
            GameEnvironment.SlotState.StopGeneralRespin -= OnStopGeneralRespin;
            GameEnvironment.SlotState.StartGeneralRespin -= OnStartGeneralRespin;
            
            ResetBuyButton();
        }

        /// <summary>
        /// The click handler is removed before the reference is dropped, so re-rendering the same
        /// button node does not attach OnBuyClicked twice.
        /// </summary>
        private void ResetBuyButton()
        {
            if (_buyButton != null)
            {
                _buyButton.Clicked -= OnBuyClicked;
                _buyButton = null;
            }
        }
        
        private void OnSlotStateChanged(SlotState newState, SlotState prevState, SpinResponseEx responseEx)
        {
            // Acts only on the first change away from NotStarted; once _lastSlotState holds
            // another state, this handler does nothing.
            if (_lastSlotState == SlotState.NotStarted && newState != SlotState.NotStarted)
            {
                _lastSlotState = newState;
                UpdatePanel();
            }
        }

        private void OnPowerUpUpdated(IPowerUpData data)
        {
            _isNewUpdatesExist = true;
            _powerUpData = data;
            UpdatePanel();
        }

        private void UpdatePanel()
        {
            if (_powerUpData == null)
            {
                return;
            }

            // Without the force flag, rendering waits for known slot and bet states, allowed
            // updates and a pending change. For example, data arriving mid-spin stays pending
            // until OnSlotActivitiesUpdated allows updates again.
            if (!_isNeedToForceUpdatePanel && (_lastSlotState == SlotState.NotStarted
                    || _lastTotalBetState == SegmentationTotalBetChangedState.NotStarted || !_canUpdateStatusPanel || !_isNewUpdatesExist))
            {
                return;
            }

            // These values are captured before _isPowerUpInitialized is set below, so
            // isFirstUpdate is true for the first render only.
            var isRegularSlotState = _lastSlotState == SlotState.Regular;
            var isLocked = _lastTotalBetState == SegmentationTotalBetChangedState.BelowMinimalBetThreshold;
            var isFirstUpdate = !_isPowerUpInitialized;

            _isNeedToForceUpdatePanel = false;
            
            // Empty data hides the button and resets the logo and mission panel, but it still
            // falls through to the model checks below.
            if (_powerUpData.IsEmpty)
            {
                _powerUpButtonContainer.Visible = false;
                _innerCircleLogo.ToState("default");
                GameEnvironment.RootScene.FindById<ControlNode>(_configuration.MissionPanelNodeId).ToState("default");
            }
            else
            {
                _powerUpButtonContainer.Visible = true;
                
                _innerCircleLogo.ToState(_powerUpData.IsInnerCircle ? "show" : "default");
                GameEnvironment.RootScene.FindById<ControlNode>(_configuration.MissionPanelNodeId).ToState(_configuration.MissionPanelShowStateId);
            }
            
            _isPowerUpInitialized = true;
            _isNewUpdatesExist = false;
            // The previous button is unwired before one of the branches below wires it again.
            ResetBuyButton();

            // At most one branch runs, in this order: progress, then bonus page, then payment
            // page. If none applies, only the visibility changes above take effect.
            if (_powerUpData.ProgressModel != null)
            {
                // The start event goes out the first time a progress model has spins left, and
                // never again.
                if (_powerUpData.ProgressModel.SpinsLeft > 0 && !_powerUpEventSent)
                {
                    _eventBusService.PublishSimple("PowerUpTopic", _configuration.SweetToothStartPowerUpEvent);
                    _powerUpEventSent = true;
                }
                
                ApplyProgressUi(_powerUpData.ProgressModel, isLocked);
                var amount = _powerUpData.ProgressModel.SpinsLeft.ToString();
                // The remaining spin count also fills the first-time tooltip.
                ApplyBonusPageUi(amount, isFirstUpdate, isRegularSlotState, isLocked);
                return;
            }

            if (_powerUpData.BonusPageModel != null)
            {
                // The bonus spins fill the tooltip, and the button then shows its free state.
                var amount = _powerUpData.BonusPageModel.GetBonusInfo<PowerUpBonusDataInfo>().spins;
                ApplyBonusPageUi(amount, isFirstUpdate, isRegularSlotState, isLocked);
                PutButtonOnFreeState(isLocked);

                return;
            }
            
            if (_powerUpData.PaymentPageModel != null)
            {
                ApplyPaymentPageUi(_powerUpData.PaymentPageModel, isFirstUpdate, isRegularSlotState, isLocked);
            }
        }

        private void PutButtonOnFreeState(bool isLocked)
        {
            // Takes the first button in the container, which must hold at least one, or the [0]
            // index throws.
            _buyButton = _powerUpButtonContainer.FindByType<AbstractButtonNode>()[0];
            _buyButton.FindById<ControlNode>("btnContent").ToState("free");
            LockBuyButton(isLocked);
        }
        
        private void ApplyProgressUi(IPowerUpProgress data, bool isLocked)
        {
            _buyButton = _powerUpButtonContainer.FindByType<AbstractButtonNode>()[0];
            _buyButton.FindById<ControlNode>("btnContent").ToState("active");
            _buyButton.FindById<TextRendererNode>("spinsTxt").TextLineRenderer.Text = data.SpinsLeft.ToString();
            // LockBuyButton below sets Disabled again from the lock flag, and with a progress
            // model it never wires a click. For example, SpinsLeft 0 posts "dis", while SpinsLeft
            // 3 with the bet unlocked posts "up" but still does not buy.
            _buyButton.Disabled = true;
            LockBuyButton(isLocked || data.SpinsLeft <= 0);
        }

        private void ApplyBonusPageUi(string amount, bool isFirstUpdate, bool isRegularSlotState, bool isLocked)
        {
            // A tooltip appears only on the first render, in the Regular slot state and with the
            // bet unlocked; inner circle data uses powerUp_toolTip3, and all other data uses
            // powerUp_toolTip1.
            if (isFirstUpdate && isRegularSlotState && !isLocked)
            {
                if (_powerUpData.IsInnerCircle)
                {
                    _firstTootlip = _powerUpButtonContainer.FindById<ControlNode>("powerUp_toolTip3");
                    _firstTootlip.FindById<TextBlockRendererNode>("InnerCircle_txt").TextBlockRenderer.Text = amount;
                }
                else
                {
                    _firstTootlip = _powerUpButtonContainer.FindById<ControlNode>("powerUp_toolTip1");
                    _firstTootlip.FindById<TextRendererNode>("txt_toolTip1").TextLineRenderer.Text = amount;
                }
                
                _firstTootlip.ToState("show");
                // The highlight goes on the visibility container's parent and is removed once the
                // tooltip's state machine finishes entering its "default" state; that child state
                // must exist, or First throws.
                var highlightingNodesComponent = _highlightingNodesComponentFactory.Create(_powerUpVisibilityContainer.Parent as ContainerNode);
                highlightingNodesComponent.HighlightNodes(_powerUpVisibilityContainer);
                _firstTootlip.StateMachine.Children.First(item=>item.Id == "default").EnterActionDone+= () => highlightingNodesComponent.RemoveHighlight();
            }
        }
        
        private void ApplyPaymentPageUi(PaymentPageTemplateModel paymentPage, bool isFirstUpdate, bool isRegularSlotState, bool isLocked)
        {
            if (isFirstUpdate && isRegularSlotState && !isLocked)
            {
                // Only the first main benefit of the first payment option is read, and the tooltip
                // shows only when that benefit carries slot missions power-up data.
                if (paymentPage.FirstPaymentOption.MainBenefits.Length > 0)
                {
                    var powerUp = paymentPage.FirstPaymentOption.MainBenefits[0].GetBenefitData<PaymentPageTemplateBenefitDataSlotMissionsPowerUpModel>();

                    if (powerUp != null)
                    {
                        var powerUpText = _powerUpButtonContainer.FindById<ControlNode>("powerUp_toolTip2");
                        powerUpText.FindById<TextRendererNode>("txt_toolTip2").TextLineRenderer.Text = powerUp.Spins.ToString();
                        powerUpText.ToState("show");
                    }
                }
            }

            // The button shows the first payment option's cost as its price.
            _buyButton = _powerUpButtonContainer.FindByType<AbstractButtonNode>()[0];
            _buyButton.FindById<ControlNode>("btnContent").ToState("gems");
            _buyButton.FindById<TextRendererNode>("priceTxt").TextLineRenderer.Text = _powerUpData.PaymentPageModel.FirstPaymentOption.Cost.ToCommaSeparatedString();
            LockBuyButton(isLocked);
        }

        /// <summary>
        /// Posts "dis" or "up" and sets Disabled to match. Locking removes the click handler.
        /// Unlocking wires it and publishes the end event only when there is no progress model, so
        /// a button showing remaining spins never starts a purchase.
        /// </summary>
        private void LockBuyButton(bool isLocked)
        {
            _buyButton.PostStateMachineEvent(isLocked ? "dis" : "up");
            _buyButton.Disabled = isLocked;

            if (isLocked)
            {
                _buyButton.Clicked -= OnBuyClicked;
                return;
            }

            if (_powerUpData.ProgressModel == null)
            {
                // Each unlock adds a handler, so this relies on ResetBuyButton having unwired the
                // button since the last render.
                _buyButton.Clicked += OnBuyClicked;
                _eventBusService.PublishSimple("PowerUpTopic", _configuration.SweetToothEndPowerUpEvent);
            }
        }

        /// <summary>
        /// Locks and forgets the button first, so a second click cannot publish another Buy, then
        /// publishes the start event. A bonus page is bought by its BonusId; otherwise the first
        /// payment option is paid with the slot mission upgrade power-up source.
        /// </summary>
        private void OnBuyClicked()
        { 
            LockBuyButton(true);
            _buyButton = null;

            _eventBusService.PublishSimple("PowerUpTopic", _configuration.SweetToothStartPowerUpEvent);

            if (_powerUpData.BonusPageModel != null)
            {
                _eventBusService.Publish("PowerUpTopic", "Buy", _powerUpData.BonusPageModel.BonusId);
                return;
            }

            PowerUpPaymentRequestModel model = new PowerUpPaymentRequestModel(_powerUpData.PaymentPageModel.FirstPaymentOption, TransactionSourceType.SlotMissionUpgradePowerUp);
            _eventBusService.Publish("PowerUpTopic", "Buy", model);
        }
    }

    /// <summary>
    /// All members are fixed identifiers except GameId, the only settable one.
    /// </summary>
    public class SweetToothPowerUpConfiguration : IPowerUpConfiguration
    {
        public GameFeatureString GameFeatureString => GameFeatureString.SweetToothFactoryPowerUp;
        public BonusTypeId BonusPageTypeId => BonusTypeId.SweetToothFactoryPowerUp;
        public string BonusPageName => "sweetToothFactoryFreePowerUp";

        public PaymentPageType PaymentPageType => PaymentPageType.Slot_FreePowerUp;

        public string NotificationMessageType => "chips.collecting.update.amount";
        public string NotificationMessageId => "sweetToothFactoryPowerUpNotification";

        public string ProgressMessageType => "chips.collecting.update.SweetToothFactory";
        public string ProgressMessageName => "sweetToothMissionProgress";
        public string ProgressMessageId => "sweetToothFactoryPowerUpRemainingSpins";

        public string StatusMessageId => "sweetToothFactoryPowerUpSpinsCount";

        public int GameId { get; set; }
    }
}
