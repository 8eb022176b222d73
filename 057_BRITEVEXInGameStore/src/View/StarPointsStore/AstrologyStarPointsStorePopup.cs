/*
 * Drives the astrology store popup on top of the EvroTec store base. It registers the scene node
 * IDs its animations target, caches buttons and tooltips, and turns taps on the gems buttons into
 * a confirmation dialog with a plus/minus counter over a list of extra offers. InitDialogueData
 * must run before ShowExtraPromotion or any counter tap, since both read the stored offer list and
 * count. The left (FT) and right (GM) dialogs share one selected count. Every animation is built
 * as a series and played on ChannelId under CloseToken, and the user's choices leave the class
 * through the public events.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.AnimationPlayer;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.InGameStore.Model;
using BRITEVEX.InGameStore.Model.EvroTec;
using BRITEVEX.InGameStore.View.EvroTec;
using BRITEVEX.Payments.API.Model;
using SF.Common.UI;
using Monosyne.Content;
using ContentSystem.Scenes;
using System;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Events;

namespace BRITEVEX.InGameStore.View.StarPointsStore
{
    /// <summary>
    /// Loaded from the named scene resource at the 640x960 size; its overrides plug into the base
    /// popup's touch handlers, dialog subscriptions and second-page upgrade steps.
    /// </summary>
    [SceneResource("StoreModule/StarPointsStore/game/scene@.object", ScreenConstructor.Standard, SceneVersion.Size640x960)]
    public class AstrologyStarPointsStorePopup : EvroTecStorePopup
    {
        private ButtonNode _leftExtraPromoCloseBtn;
        private ButtonNode _rightExtraPromoCloseBtn;
        private ContainerNode _leftSidePlusMinusButton;
        private AbstractButtonNode _leftPromotionMinusBtn;
        private AbstractButtonNode _leftPromotionPlusBtn;
        private AbstractButtonNode _leftPromotionsDialogButton;
        private ContainerNode _rightSidePlusMinusButton;
        private AbstractButtonNode _rightPromotionMinusBtn;
        private AbstractButtonNode _rightPromotionPlusBtn;
        private AbstractButtonNode _rightPromotionsDialogButton;
        private ControlNode _leftSideGemsTooltip;
        private ControlNode _rightSideGemsTooltip;
        /// <summary>
        /// Number of offers passed to InitDialogueData and the upper bound for the counter.
        /// </summary>
        private int _numberOfLimitedPromotions;
        /// <summary>
        /// Counter shared by both dialogs, kept within 1.._numberOfLimitedPromotions by the
        /// plus/minus handlers and matched against OfferModel.PositionId to pick the offer.
        /// </summary>
        private int _currentSelectedNumberOfExtraPromos = 1;
        /// <summary>
        /// Set only by InitDialogueData and null until then, so the cost lookups throw
        /// NullReferenceException if they run first.
        /// </summary>
        private List<OfferModel> _extraPromotionAvailableOffers;

        protected override bool UsePromoUpgradeButton => false;

        protected override bool UseDynamicTextOnPromo => false;

        /// <summary>
        /// Node ID of the top-bar balance text, which InitContainer also registers.
        /// </summary>
        protected override string StoreBalance => AstrologyStoreConstants.StoreTopBarBalance;

        /// <summary>
        /// Each event starts with an empty handler, so the class raises them without null checks.
        /// </summary>
        public event Action CloseExtraPromotion = () => { };
        public event Action<OfferModel> LeftExtraOfferPurchaseButtonClicked = b => { };
        public event Action<OfferModel> RightExtraOfferPurchaseButtonClicked = b => { };
        /// <summary>
        /// Raised with a tooltip node ID and a count: the selected count plus one on confirm, and 1
        /// on close.
        /// </summary>
        public event Action<string, int> SetExtraPromotionTooltipValues = (b, e) => { };

        public AstrologyStarPointsStorePopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager) { }

        /// <summary>
        /// Adds this popup's node IDs to the base mapping, parses the result and builds the default
        /// factory container over one cached provider named main on _sceneObject.
        /// </summary>
        protected override IActionFactoryContainer InitContainer()
        {
            var resourceMapping = EvroTecStoreConstants.ResourceIdMapping;
            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.BlondeGirlStarCoinsToolTipNodeId);
            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.ActivateGMToolTipNodeId);
            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.RedGirlToolTipNodeId);


            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.GirlsGemsPromoDialogueButtonId);
            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.GameManiaGemsPromoDialogueButtonId);
            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.ActivateGMToolTipNodeId);
            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.ActivateWeekGMToolTipNodeId);

            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.GirlsConfirmGemsDialogue);
            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.GameManiaConfirmGemsDialogue);

            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.DialogPlusBtn, AstrologyStoreConstants.GirlsConfirmGemsDialogue);
            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.DialogMinusBtn, AstrologyStoreConstants.GirlsConfirmGemsDialogue);

            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.DialogPlusBtn, AstrologyStoreConstants.GameManiaConfirmGemsDialogue);
            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.DialogMinusBtn, AstrologyStoreConstants.GameManiaConfirmGemsDialogue);

            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.Plus_Minus_Node, AstrologyStoreConstants.GameManiaConfirmGemsDialogue);
            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.Plus_Minus_Node, AstrologyStoreConstants.GameManiaConfirmGemsDialogue);

            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.Plus_Minus_Btn_Text, AstrologyStoreConstants.GirlsConfirmGemsDialogue);
            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.Plus_Minus_Btn_Text, AstrologyStoreConstants.GameManiaConfirmGemsDialogue);

            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.StoreTopBarBalance);

            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.LeftPromo_Minus_Btn);
            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.LeftPromo_Plus_Btn);

            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.RightPromo_Minus_Btn);
            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.RightPromo_Plus_Btn);

            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.LeftExtraPromoXButton);
            AddAssetsToResourceMapping(resourceMapping, AstrologyStoreConstants.RightExtraPromoXButton);

            var parsedResourceMapping = ResourceMappingUtils.ParseDictionary(resourceMapping);

            // The provider name main matches the default rootId of AddAssetsToResourceMapping, so
            // IDs added without a root resolve against the loaded scene object.
            var resourceProviders = new List<IResourceProvider>
            {

                new ResourceProviderWithCache(new ResourceProvider("main", _sceneObject))
            };

            var actionFactoryContainerProvider = new DefaultActionFactoryContainerProvider();
            return actionFactoryContainerProvider.GetActionFactoryContainer(resourceProviders, parsedResourceMapping);
        }

        /// <summary>
        /// Adds an ID mapped to ObjectPath(rootId, assetNodeId) only if it is absent. Because the
        /// key is the node ID alone, the first root given for an ID wins, and a later call with the
        /// same ID changes nothing, whatever its root.
        /// </summary>
        private void AddAssetsToResourceMapping(Dictionary<string, ObjectPath> resourceMapping, string assetNodeId, string rootId = "main")
        {
            if(!resourceMapping.ContainsKey(assetNodeId))
            {
                resourceMapping.Add(assetNodeId, new ObjectPath(rootId, assetNodeId));
            }
        }

        /// <summary>
        /// Runs the base lookups first, then caches this popup's nodes; it must run before any
        /// Subscribe method, since those attach to the cached buttons.
        /// </summary>
        protected override void InitInteractiveComponents()
        {
            base.InitInteractiveComponents();
            _leftExtraPromoCloseBtn = Scene.FindById<ButtonNode>(AstrologyStoreConstants.LeftExtraPromoXButton); 
            _rightExtraPromoCloseBtn = Scene.FindById<ButtonNode>(AstrologyStoreConstants.RightExtraPromoXButton);  

            _leftPromotionsDialogButton = Scene.FindById<AbstractButtonNode>(AstrologyStoreConstants.GirlsGemsPromoDialogueButtonId);
            _rightPromotionsDialogButton = Scene.FindById<AbstractButtonNode>(AstrologyStoreConstants.GameManiaGemsPromoDialogueButtonId);

            _leftPromotionPlusBtn = Scene.FindById<AbstractButtonNode>(AstrologyStoreConstants.LeftPromo_Plus_Btn);
            _leftPromotionMinusBtn = Scene.FindById<AbstractButtonNode>(AstrologyStoreConstants.LeftPromo_Minus_Btn);

            _rightPromotionPlusBtn = Scene.FindById<AbstractButtonNode>(AstrologyStoreConstants.RightPromo_Plus_Btn);
            _rightPromotionMinusBtn = Scene.FindById<AbstractButtonNode>(AstrologyStoreConstants.RightPromo_Minus_Btn); 

            // Each counter is looked up inside its own dialog because both dialogs use the same
            // Plus_Minus_Node ID.
            _leftSidePlusMinusButton = Scene.FindById<ControlNode>(AstrologyStoreConstants.GirlsConfirmGemsDialogue).FindById<ContainerNode>(AstrologyStoreConstants.Plus_Minus_Node); 
            _rightSidePlusMinusButton = Scene.FindById<ControlNode>(AstrologyStoreConstants.GameManiaConfirmGemsDialogue).FindById<ContainerNode>(AstrologyStoreConstants.Plus_Minus_Node);

            // These tooltip nodes are the ones whose text ShowGemsToolTip sets: the red-girl one
            // on the left and the week-GM one on the right.
            _leftSideGemsTooltip = Scene.FindById<ControlNode>(AstrologyStoreConstants.RedGirlToolTipNodeId);
            _rightSideGemsTooltip = Scene.FindById<ControlNode>(AstrologyStoreConstants.ActivateWeekGMToolTipNodeId);
        }

        /// <summary>
        /// Base handling runs for every touch; the tooltip appears only on a tap, and only when the
        /// button is Active.
        /// </summary>
        protected override void OnFunTimeFunPointsButtonTouch(WidgetNode node, AbstractTouchEvent e)
        {
            base.OnFunTimeFunPointsButtonTouch(node, e);

            if (e is TapEvent)
            {
                ShowBtnToolTip(EvroTecPurchaseTypeEnum.FunTimeFunPoints,
                    AstrologyStoreConstants.BlondeGirlStarCoinsToolTipNodeId);
            }
        }

        protected override void OnGameManiaFunPointsButtonTouch(WidgetNode node, AbstractTouchEvent e)
        {
            base.OnGameManiaFunPointsButtonTouch(node, e);

            if (e is TapEvent)
            {
                ShowBtnToolTip(EvroTecPurchaseTypeEnum.GameManiaFunPoints,
                    AstrologyStoreConstants.ActivateGMToolTipNodeId);
            }
        }

        /// <summary>
        /// Plays a one-step series that waits for the tooltip's show state; if the button isn't
        /// Active, nothing plays.
        /// </summary>
        private async void ShowBtnToolTip(EvroTecPurchaseTypeEnum purchaseType, string nodeId)
        {
            if(IsButtonActiveByPurchaseType(purchaseType))
            {
                var animationPlayer = GetAnimationPlayer();
                var animationBuilder = CreateSeriesAnimationBuilder();
                animationBuilder.State.WaitState(nodeId, AstrologyStoreConstants.ShowState);
                await animationPlayer.PlayAndWaitForChannelFinished(ChannelId, animationBuilder.Build(), CloseToken);
            }
        }

        /// <summary>
        /// On a tap, attaches the left dialog's handlers before GemsButtonClicked starts the
        /// purchase flow, so the dialog can respond once it shows; other touches are ignored and
        /// the base handler isn't called.
        /// </summary>
        protected override async void OnFunTimeGemsButtonTouch(WidgetNode node, AbstractTouchEvent e)
        {
            if(e is TapEvent)
            {
                SubscribeFunTimeConfirmationDialogButtons();
                GemsButtonClicked(EvroTecPurchaseTypeEnum.FunTimeGems, AstrologyStoreConstants.GirlsConfirmGemsDialogue, AstrologyStoreConstants.GirlsGemsButtonId);
            }
        }

        protected override async void OnGameManiaGemsButtonTouch(WidgetNode node, AbstractTouchEvent e)
        {
            // Like the FunTime handler, this branch tests for TapEvent.
            if (e is TapEvent)
            {
                SubscribeGameManiaConfirmationDialogButtons();
                GemsButtonClicked(EvroTecPurchaseTypeEnum.GameManiaGems, AstrologyStoreConstants.GameManiaConfirmGemsDialogue, AstrologyStoreConstants.GameManiaGemsButtonId);
            }
        }

        /// <summary>
        /// Builds one series. If the button is Active, the series first moves the gems button to
        /// the disabled state, sets its price text and unsubscribes the buttons; in every case it
        /// ends with a custom action that calls OnPurchaseButtonClicked with the enum's integer
        /// value. Because a series plays in order, the purchase call runs only after the disable
        /// and text steps.
        /// </summary>
        private async void GemsButtonClicked(EvroTecPurchaseTypeEnum purchaseType, string dialogueNode, string gemsButtonId)
        {
            var animationPlayer = GetAnimationPlayer();
            var animationBuilder = CreateSeriesAnimationBuilder();

            if (IsButtonActiveByPurchaseType(purchaseType))
            {
                animationBuilder.State.WaitState(gemsButtonId, AstrologyStoreConstants.DisabledState);
                animationBuilder.Text.ChangeText(gemsButtonId, GetButtonPrice(purchaseType));
                UnsubscribeButtons();
            }

            // The lambda runs when the player reaches this step, not when the step is added.
            animationBuilder.General.Custom(new FuncIntervalAction(() => OnPurchaseButtonClicked((int) purchaseType)));
            await animationPlayer.PlayAndWaitForChannelFinished(ChannelId, animationBuilder.Build(), CloseToken);
        }

        /// <summary>
        /// True only for ButtonStateEnum.Active; any other state from GetButtonParam counts as
        /// inactive.
        /// </summary>
        private bool IsButtonActiveByPurchaseType(EvroTecPurchaseTypeEnum purchaseType)
        {
            return GetButtonParam(purchaseType).State == ButtonStateEnum.Active;
        }

        /// <summary>
        /// This override and the next route the base class's second-page upgrade steps to the FT
        /// and GM gems buttons, adding their steps to the builder the caller passes in.
        /// </summary>
        protected override void ChangeSecondPageFunTimeUpgradeButton(IAnimationBuilder builder)
        {
            ChangeUpgradeButtonState(EvroTecPurchaseTypeEnum.FunTimeGems, AstrologyStoreConstants.GirlsGemsButtonId, builder);
        }

        protected override void ChangeSecondPageGMUpgradeButton(IAnimationBuilder builder)
        {
            ChangeUpgradeButtonState(EvroTecPurchaseTypeEnum.GameManiaGems, AstrologyStoreConstants.GameManiaGemsButtonId, builder);
        }

        /// <summary>
        /// Each call makes a fresh series builder over the action container, so the added steps run
        /// one after another.
        /// </summary>
        private IAnimationBuilder CreateSeriesAnimationBuilder()
        {
            return BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(GetActionContainer());
        }

        /// <summary>
        /// Attaches the left dialog's confirm, plus, minus and close handlers; the matching
        /// UnSubscribe removes them on confirm or close.
        /// </summary>
        protected override void SubscribeFunTimeConfirmationDialogButtons()
        {
            _leftPromotionsDialogButton.Clicked += OnActivateLeftDialogButtonClicked;
            _leftPromotionPlusBtn.Clicked += OnLeftPromotionPlusBtnTouch;
            _leftPromotionMinusBtn.Clicked += OnLeftPromotionMinusBtnTouch;

            _leftExtraPromoCloseBtn.Clicked += CloseLeftExtraPromotion;
        }        

        /// <summary>
        /// Removing a handler that isn't attached does nothing, by C# delegate rules.
        /// </summary>
        protected override void UnSubscribeFunTimeConfirmationDialogButtons()
        {
            _leftPromotionsDialogButton.Clicked -= OnActivateLeftDialogButtonClicked;
            _leftPromotionPlusBtn.Clicked -= OnLeftPromotionPlusBtnTouch;
            _leftPromotionMinusBtn.Clicked -= OnLeftPromotionMinusBtnTouch;

            _leftExtraPromoCloseBtn.Clicked -= CloseLeftExtraPromotion;
        }

        /// <summary>
        /// Right-side counterpart, using the GM confirm, plus, minus and close buttons.
        /// </summary>
        protected override void SubscribeGameManiaConfirmationDialogButtons()
        {
            _rightPromotionsDialogButton.Clicked += OnActivateRightDialogButtonClicked;
            _rightPromotionPlusBtn.Clicked += OnRightPromotionPlusBtnTouch;
            _rightPromotionMinusBtn.Clicked += OnRightPromotionMinusBtnTouch;

            _rightExtraPromoCloseBtn.Clicked += CloseRightExtraPromotion;
        }

        protected override void UnsubscribeGameManiaConfirmationDialogButtons()
        {
            _rightPromotionsDialogButton.Clicked -= OnActivateRightDialogButtonClicked;
            _rightPromotionPlusBtn.Clicked -= OnRightPromotionPlusBtnTouch;
            _rightPromotionMinusBtn.Clicked -= OnRightPromotionMinusBtnTouch;

            _rightExtraPromoCloseBtn.Clicked -= CloseRightExtraPromotion;
        }

        /// <summary>
        /// Changes the shared counter, then shows the cost of the offer whose PositionId equals it.
        /// The counter changes before the state animation's first await, so the cost lookup already
        /// sees the new value.
        /// </summary>
        private async void OnLeftPromotionMinusBtnTouch()
        {
            OnPromotionMinusBtnTouch(_leftSidePlusMinusButton, AstrologyStoreConstants.LeftPromo_Minus_Btn, AstrologyStoreConstants.LeftPromo_Plus_Btn);
            UpdateLeftExtraPromoCost();
        }

        private async void OnRightPromotionMinusBtnTouch()
        {
            OnPromotionMinusBtnTouch(_rightSidePlusMinusButton, AstrologyStoreConstants.RightPromo_Minus_Btn, AstrologyStoreConstants.RightPromo_Plus_Btn);
            UpdateRightExtraPromoCost();
        }

        private async void OnLeftPromotionPlusBtnTouch()
        {
            OnPromotionPlusBtnTouch(_leftSidePlusMinusButton, AstrologyStoreConstants.LeftPromo_Plus_Btn, AstrologyStoreConstants.LeftPromo_Minus_Btn);
            UpdateLeftExtraPromoCost();
        }

        private async void OnRightPromotionPlusBtnTouch()
        {
            OnPromotionPlusBtnTouch(_rightSidePlusMinusButton, AstrologyStoreConstants.RightPromo_Plus_Btn, AstrologyStoreConstants.RightPromo_Minus_Btn);
            UpdateRightExtraPromoCost();
        }

        /// <summary>
        /// First throws InvalidOperationException if no offer has a PositionId equal to the
        /// counter, so the offers are expected to carry PositionIds 1 through Count.
        /// </summary>
        private void UpdateLeftExtraPromoCost()
        {
            _leftPromotionsDialogButton.ChangeText(_extraPromotionAvailableOffers.First(ep => ep.PositionId == _currentSelectedNumberOfExtraPromos).Cost);
        }

        /// <summary>
        /// Same lookup as the left side, writing the cost onto the GM dialog button.
        /// </summary>
        private void UpdateRightExtraPromoCost()
        {
            _rightPromotionsDialogButton.ChangeText(_extraPromotionAvailableOffers.First(ep => ep.PositionId == _currentSelectedNumberOfExtraPromos).Cost);
        }
        
        /// <summary>
        /// Lowers the counter but never below 1, then updates the counter text and the button
        /// states. Example with 3 offers: from 2 the counter drops to 1 and minus is disabled; at 1
        /// the counter stays and minus is disabled again. The plus button is always set to up.
        /// </summary>
        protected async void OnPromotionMinusBtnTouch(ContainerNode node, string clickedPromoNodeId, string notClickedPromoNodeId)
        {
            if (_currentSelectedNumberOfExtraPromos > 1)
            {
                _currentSelectedNumberOfExtraPromos--;
                node.ChangeText(_currentSelectedNumberOfExtraPromos);
            }
            await ToggleButtonStates(clickedPromoNodeId, notClickedPromoNodeId, _currentSelectedNumberOfExtraPromos == 1);
        }

        /// <summary>
        /// Raises the counter but never above _numberOfLimitedPromotions. Example with 3 offers:
        /// going from 1 to 2 leaves plus enabled, going from 2 to 3 disables plus, and a further
        /// tap keeps 3 and disables plus again. The minus button is always set to up.
        /// </summary>
        protected async void OnPromotionPlusBtnTouch(ContainerNode node, string clickedPromoNodeId, string notClickedPromoNodeId)
        {
            if (_currentSelectedNumberOfExtraPromos < _numberOfLimitedPromotions)
            {
                _currentSelectedNumberOfExtraPromos++;
                node.ChangeText(_currentSelectedNumberOfExtraPromos);
            }
            await ToggleButtonStates(clickedPromoNodeId, notClickedPromoNodeId, _currentSelectedNumberOfExtraPromos == _numberOfLimitedPromotions);
        }

        /// <summary>
        /// Builds one series: the tapped button goes to the disabled state only when the counter
        /// sits at its bound, and the other button always goes to up.
        /// </summary>
        private async Task ToggleButtonStates(string selectedPromoButtonNode, string notClickedPromoNodeId, bool shouldDisableBtn)
        {
            var animationPlayer = GetAnimationPlayer();
            var animationBuilder = CreateSeriesAnimationBuilder();

            if (shouldDisableBtn)
            {
                animationBuilder.State.ChangeState(selectedPromoButtonNode, AstrologyStoreConstants.DisabledState, false);
            }
            animationBuilder.State.ChangeState(notClickedPromoNodeId, "up", false);
            
            await animationPlayer.PlayAndWaitForChannelFinished(ChannelId, animationBuilder.Build(), CloseToken);
        }

        /// <summary>
        /// Unsubscribes first, so dialog taps during the hide do nothing. It then passes the
        /// selected count plus one to the tooltip event (2 selected sends 3) and raises the
        /// purchase event with the matching offer, where FirstOrDefault passes null if none
        /// matches. The dialog hides only after both events are raised.
        /// </summary>
        private async void OnActivateLeftDialogButtonClicked()
        {
            UnSubscribeFunTimeConfirmationDialogButtons();
            SetExtraPromotionTooltipValues(AstrologyStoreConstants.RedGirlToolTipNodeId, _currentSelectedNumberOfExtraPromos + 1);

            LeftExtraOfferPurchaseButtonClicked(_extraPromotionAvailableOffers.FirstOrDefault(ep => ep.PositionId == _currentSelectedNumberOfExtraPromos));
            await CloseConfirmationDialog(AstrologyStoreConstants.GirlsConfirmGemsDialogue);
        }

        /// <summary>
        /// Right-side counterpart, using the week-GM tooltip and the right purchase event.
        /// </summary>
        private async void OnActivateRightDialogButtonClicked()
        {
            UnsubscribeGameManiaConfirmationDialogButtons();
            SetExtraPromotionTooltipValues(AstrologyStoreConstants.ActivateWeekGMToolTipNodeId, _currentSelectedNumberOfExtraPromos + 1);

            RightExtraOfferPurchaseButtonClicked(_extraPromotionAvailableOffers.FirstOrDefault(ep => ep.PositionId == _currentSelectedNumberOfExtraPromos));
            await CloseConfirmationDialog(AstrologyStoreConstants.GameManiaConfirmGemsDialogue);
        }

        /// <summary>
        /// Plays a series that waits for the dialog's hide state; callers await it so their later
        /// steps follow the hide.
        /// </summary>
        private async Task CloseConfirmationDialog(string dialogueNodeId)
        {
            var animationPlayer = GetAnimationPlayer();
            var animationBuilder = CreateSeriesAnimationBuilder();
            animationBuilder.State.WaitState(dialogueNodeId, "hide");
            await animationPlayer.PlayAndWaitForChannelFinished(ChannelId, animationBuilder.Build(), CloseToken);
        }

        /// <summary>
        /// Adds steps to the caller's builder that return both dialogs to their default state.
        /// </summary>
        protected override void ChangeDialogueStatesToDefault(IAnimationBuilder builder)
        {
            builder.State.ChangeState(AstrologyStoreConstants.GirlsConfirmGemsDialogue, "default", false);
            builder.State.ChangeState(AstrologyStoreConstants.GameManiaConfirmGemsDialogue, "default", false);
        }

        /// <summary>
        /// Resets the counter to 1 and stores the offers and their count. With an empty list the
        /// bound becomes 0, and the cost lookups in ShowExtraPromotion then throw.
        /// </summary>
        public void InitDialogueData(List<OfferModel> extraPromotionAvailableOffers)
        {
            _currentSelectedNumberOfExtraPromos = 1;
            _numberOfLimitedPromotions = extraPromotionAvailableOffers.Count;
            _extraPromotionAvailableOffers = extraPromotionAvailableOffers;
        }

        /// <summary>
        /// Shows the FT dialog for ExtraPromoVariant and the GM dialog for ExtraPromoVariantGm; any
        /// other page type shows neither but still refreshes both counters' text and cost. Minus is
        /// always set to disabled, matching the counter of 1 that InitDialogueData leaves. Plus
        /// starts up only when there is more than one offer: 3 offers leave plus up, and 1 offer
        /// disables it.
        /// </summary>
        public async Task ShowExtraPromotion(PaymentPageType pageType)
        {
            var animationPlayer = GetAnimationPlayer();
            var animationBuilder = CreateSeriesAnimationBuilder();
            switch(pageType)
            {
                case PaymentPageType.ExtraPromoVariant:
                    animationBuilder.State.ChangeState(AstrologyStoreConstants.GirlsConfirmGemsDialogue, AstrologyStoreConstants.ShowState, false);
                    break;
                case PaymentPageType.ExtraPromoVariantGm:
                    animationBuilder.State.ChangeState(AstrologyStoreConstants.GameManiaConfirmGemsDialogue, AstrologyStoreConstants.ShowState, false);
                    break;
            }

            // Both sides are refreshed because the counter is shared. Text and cost change at
            // once, while the state changes wait for the series to play.
            _leftSidePlusMinusButton.ChangeText(_currentSelectedNumberOfExtraPromos);
            _rightSidePlusMinusButton.ChangeText(_currentSelectedNumberOfExtraPromos);

            UpdateLeftExtraPromoCost();
            UpdateRightExtraPromoCost();

            animationBuilder.State.ChangeState(AstrologyStoreConstants.LeftPromo_Minus_Btn, AstrologyStoreConstants.DisabledState, false);
            animationBuilder.State.ChangeState(AstrologyStoreConstants.RightPromo_Minus_Btn, AstrologyStoreConstants.DisabledState, false);

            if (_numberOfLimitedPromotions >1)
            {
                animationBuilder.State.ChangeState(AstrologyStoreConstants.LeftPromo_Plus_Btn, "up", false);
                animationBuilder.State.ChangeState(AstrologyStoreConstants.RightPromo_Plus_Btn, "up", false);
            }
            else
            {
                animationBuilder.State.ChangeState(AstrologyStoreConstants.LeftPromo_Plus_Btn, AstrologyStoreConstants.DisabledState, false);
                animationBuilder.State.ChangeState(AstrologyStoreConstants.RightPromo_Plus_Btn, AstrologyStoreConstants.DisabledState, false);
            }

            await animationPlayer.PlayAndWaitForChannelFinished(ChannelId, animationBuilder.Build(), CloseToken);
        }

        /// <summary>
        /// Unsubscribes before the hide and waits for it to finish. It then resets the tooltip
        /// value to 1 and raises CloseExtraPromotion, so listeners see the close only after the
        /// dialog is hidden.
        /// </summary>
        private async void CloseLeftExtraPromotion()
        {
            UnSubscribeFunTimeConfirmationDialogButtons();
            await CloseConfirmationDialog(AstrologyStoreConstants.GirlsConfirmGemsDialogue);
            SetExtraPromotionTooltipValues(AstrologyStoreConstants.RedGirlToolTipNodeId, 1);
            CloseExtraPromotion();
        }

        private async void CloseRightExtraPromotion()
        {
            UnsubscribeGameManiaConfirmationDialogButtons();
            await CloseConfirmationDialog(AstrologyStoreConstants.GameManiaConfirmGemsDialogue);
            SetExtraPromotionTooltipValues(AstrologyStoreConstants.ActivateWeekGMToolTipNodeId, 1);
            CloseExtraPromotion();
        }

        /// <summary>
        /// Writes option into the left or right tooltip text only when the ID matches one of those
        /// two, then waits for the show state of the given ID in either case.
        /// </summary>
        public async void ShowGemsToolTip(string tooltipNodeId, int option)
        {
            var animationPlayer = GetAnimationPlayer();
            var animationBuilder = CreateSeriesAnimationBuilder();

            if(tooltipNodeId == AstrologyStoreConstants.RedGirlToolTipNodeId)
            {
                _leftSideGemsTooltip.ChangeText(option);
            }

            if(tooltipNodeId == AstrologyStoreConstants.ActivateWeekGMToolTipNodeId)
            {
                _rightSideGemsTooltip.ChangeText(option);
            }

            animationBuilder.State.WaitState(tooltipNodeId , AstrologyStoreConstants.ShowState);
            await animationPlayer.PlayAndWaitForChannelFinished(ChannelId, animationBuilder.Build(), CloseToken);
        }

        /// <summary>
        /// Empty override: nothing runs here when a purchase finishes, and the base version isn't
        /// called.
        /// </summary>
        public override async void FinishBuying(int purchaseType) { }
    }
}
