/*
 * Shows a store popup whose scene buttons start purchases, and runs every visual change as an
 * animation sequence built by AnimationBuilder over one shared action container and played on one
 * AnimationPlayer. The constructor finds the scene nodes, builds the container and player, and
 * plays the appear animation. InitWithData must come next: it supplies the model and builder that
 * every GetButtonParam lookup reads. UpdateState and UpdateBalanceChange then replace
 * _buttonsParams and refresh the texts and states. Touch handlers detach the purchase buttons
 * while a press animation or a confirmation dialog is running; gems purchases go through a yes/no
 * dialog that FinishBuying closes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using Monosyne.Ext;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.AnimationPlayer;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationPlayer.Implementations;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using SF.Common.UI;
using SF.Common.Logging;
using XLog;
using BRITEVEX.InGameStore.Model;
using BRITEVEX.InGameStore.Model.EvroTec;
using ContentSystem.Scenes;

namespace BRITEVEX.InGameStore.View.EvroTec
{
	using AnimationPlayer = BRITEVEX.AnimationPlayer.Implementations.AnimationPlayer;
	using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

	/// <summary>
	/// Binds the class to a scene asset on the scene stack; the node ids looked up in
	/// InitInteractiveComponents and named in PageOfferConstants are found in that scene.
	/// </summary>
	[SceneResource("StoreModule/FunPointsStore/game/scene@.object", ScreenConstructor.SceneStack, SceneVersion.Version_3_0)]
	public class EvroTecStorePopup : StorePopupBase
	{
		private static readonly Logger Logger = LogManager.Default.GetLogger("EvroTecStorePopup");

		/// <summary>
		/// Named channel for every sequence whose end the code awaits, so follow-up steps such as
		/// resubscribing wait until the animation is done.
		/// </summary>
		protected const string ChannelId = "EvroTecStorePopupChannel";

		/// <summary>
		/// Created in InitAnimationComponents from the scene's frame pulse; it plays both awaited
		/// ChannelId sequences and fire-and-forget temporary-channel sequences.
		/// </summary>
		private AnimationPlayer _animationPlayer;
		/// <summary>
		/// Action factory container passed to every AnimationBuilder.CreateSeries/CreateParallel
		/// call, so it must be set before any builder is created.
		/// </summary>
		private IActionFactoryContainer _container;

		private ButtonNode _buttonBackToCalendar;
		private WidgetNode _funTimeFunPointsButton;
		private AbstractButtonNode _funTimeGemsButton;
		private WidgetNode _funTimeUpgradeButton;
		private WidgetNode _gameManiaFunPointsButton;
	    /// <summary>
	    /// The two gems buttons are AbstractButtonNode so they can also be toggled through
	    /// Disabled; the fun-points and upgrade widgets are only attached and detached through
	    /// TouchEvent.
	    /// </summary>
	    protected AbstractButtonNode _gameManiaGemsButton;
		private WidgetNode _gameManiaUpgradeButton;
		private AbstractButtonNode _noFunTimeButtonId;
		private AbstractButtonNode _yesFunTimeButtonId;
		private AbstractButtonNode _noGameManiaButton;
		private AbstractButtonNode _yesGameManiaButton;

		/// <summary>
		/// Replaced from the model on every InitWithData, UpdateState and UpdateBalanceChange call,
		/// before any sequence that reads button params is built.
		/// </summary>
		private List<ButtonParams> _buttonsParams;
		private EvroTecStoreModelBuilder _storeModelBuilder;
		
		/// <summary>
		/// When false, the upgrade (promo) buttons get no price text, no state change and no touch
		/// handler.
		/// </summary>
		protected virtual bool UsePromoUpgradeButton { get { return true; } }

		/// <summary>
		/// When false, UpdateWeeks leaves the week-count texts and singular/plural states
		/// untouched.
		/// </summary>
		protected virtual bool UseDynamicTextOnPromo { get { return true; } }

		/// <summary>
		/// Node id that receives the formatted coins balance; subclasses can point it at another
		/// node.
		/// </summary>
		protected virtual string StoreBalance { get { return FunPointsBalance; } }

		/// <summary>
		/// Formats both the coins balance and every button Cost shown on the popup.
		/// </summary>
		private readonly IValueFormatter _simpleDigitRangeFormatter = new SimpleDigitRangeFormatter();

		public const string FunPointsBalance = "display_funPoints";

		/// <summary>
		/// Order matters: InitAnimationComponents must run first because StartAppearAnimation needs
		/// _container and _animationPlayer. Buttons are found here but get no handlers until
		/// InitWithData calls SubscribeButtons.
		/// </summary>
		public EvroTecStorePopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
			InitAnimationComponents();
			InitInteractiveComponents();
			StartAppearAnimation();
		}

		public override void Log(string logText) 
		{
	        Logger.Log( LogLevel.Info, LogCategory.Machine, logText );
		}

		public override void LogChannel(string logText, string channelId) 
		{
		    // The channel id is ignored; every channel message goes to the same Info log.
		    Log(logText);
		}

		/// <summary>
		/// Must run before any update, because GetButtonParam depends on _storeModelBuilder and
		/// _buttonsParams set here. If the builder is not a EvroTecStoreModelBuilder,
		/// _storeModelBuilder stays null and the first GetButtonParam call throws.
		/// </summary>
		public override StorePopupBase InitWithData(IStoreModel storeModel, StoreModelBuilderBase storeModelBuilderBase)
		{
			// On a model of the wrong type the cast logs an error and returns null, and the next
			// line then throws on model.ButtonsParams.
			var model = CastToEvroTecStoreModel(storeModel);
			_storeModelBuilder = storeModelBuilderBase as EvroTecStoreModelBuilder;
			_buttonsParams = model.ButtonsParams;
			SubscribeButtons();

			// Series order: balance text, prices, button states, page states, week texts. It plays
			// in a temporary channel without being awaited, so this method returns before the
			// sequence finishes.
			var builder = AnimationBuilder.CreateSeries(_container);
			builder.Text.ChangeText(StoreBalance, _simpleDigitRangeFormatter.Format(model.CoinsBalance));
			builder.General.Custom(UpdateButtonPrices(model));
			builder.General.Custom(UpdateButtonsState(model));
			// Picks the page state from availability, e.g. IsFunTimeSecondPageAvailable true gives
			// "offer_1" and false gives "offer_0"; the GM page is chosen the same way.
			builder.State.ChangeState("FT_pages", $"offer_{(model.IsFunTimeSecondPageAvailable ? 1 : 0)}", false);
			builder.State.ChangeState("GM_pages", $"offer_{(model.IsGameManiaSecondPageAvailable ? 1 : 0)}", false);
			builder.General.Custom(UpdateWeeks(model));

			_animationPlayer.PlayInTemporaryChannel(builder.Build());
			return this;
		}

		/// <summary>
		/// Declared async void, so callers cannot await it; the resubscription at the end happens
		/// only after the ChannelId sequence finishes.
		/// </summary>
		public override async void UpdateState(IStoreModel storeModel, bool onlyButtonsState = false)
		{
			var model = CastToEvroTecStoreModel(storeModel);
			_buttonsParams = model.ButtonsParams;
			var builder = AnimationBuilder.CreateSeries(_container);
		    builder.General.Custom(UpdateButtonPrices(model));
			builder.General.Custom(UpdateButtonsState(model));
			builder.Text.ChangeText(StoreBalance, _simpleDigitRangeFormatter.Format(model.CoinsBalance));
			// With onlyButtonsState true only prices, button states and balance are refreshed: no
			// week texts, no page-transition waits and no resubscription.
			if (!onlyButtonsState)
			{
			    builder.General.Custom(UpdateWeeks(model));
				// Only while a page is opening or closing does the sequence wait for its
				// transition state, e.g. FunTimePageId 1 waits on "FT_pages" reaching
				// "show_offer_1".
				if (model.FunTimeUpgradePageState == StorePageState.Closing || model.FunTimeUpgradePageState == StorePageState.Opening)
				{
					builder.State.WaitState("FT_pages", $"show_offer_{model.FunTimePageId}");
				}
				if (model.GameManiaUpgradePageState == StorePageState.Closing || model.GameManiaUpgradePageState == StorePageState.Opening)
				{
					builder.State.WaitState("GM_pages", $"show_offer_{model.GameManiaPageId}");
				}
			}
			
			// Awaiting the channel keeps SubscribeButtons from running until the page transitions
			// have played.
			await _animationPlayer.PlayAndWaitForChannelFinished(ChannelId, builder.Build());
			if (!onlyButtonsState)
			{
				SubscribeButtons();
			}
		}

		/// <summary>
		/// Refreshes only the balance and button states; prices and weeks stay as they are,
		/// handlers are not resubscribed, and the sequence is not awaited.
		/// </summary>
		public override void UpdateBalanceChange(IStoreModel storeModel)
		{
			var model = CastToEvroTecStoreModel(storeModel);
			_buttonsParams = model.ButtonsParams;
			var builder = AnimationBuilder.CreateSeries(_container);
			builder.Text.ChangeText(StoreBalance, _simpleDigitRangeFormatter.Format(model.CoinsBalance));
			builder.General.Custom(UpdateButtonsState(model));
			_animationPlayer.PlayInTemporaryChannel(builder.Build());
		}

		private Monosyne.Actions.Interval.AbstractIntervalAction UpdateButtonsState(EvroTecStoreModel storeModel)
		{
			// Parallel builder, so every state change for both games is applied together inside
			// the caller's series.
			var builder = AnimationBuilder.CreateParallel(_container);
			// Second page available: the promo button gets its tooltip state and the gems "more"
			// button stays touchable only while that purchase is not yet accepted. Otherwise the
			// fun-points button gets its tooltip state.
			if (storeModel.IsFunTimeSecondPageAvailable)
			{
				ChangeSecondPageFunTimeUpgradeButton(builder);
				var funTimeGemsRecord = GetButtonParam(EvroTecPurchaseTypeEnum.FunTimeGems);
				builder.Button.SetTouchable(PageOfferConstants.FunTimeMoreButton, !funTimeGemsRecord.Accepted);
			}
			else
			{
				ChangeUpgradeButtonState(EvroTecPurchaseTypeEnum.FunTimeFunPoints, PageOfferConstants.FunTimeFpMoreButton, builder);
			}
			if (storeModel.IsGameManiaSecondPageAvailable)
			{
				ChangeSecondPageGMUpgradeButton(builder);
				var gameManiaGemsRecord = GetButtonParam(EvroTecPurchaseTypeEnum.GameManiaGems);
				builder.Button.SetTouchable(PageOfferConstants.GameManiaMoreButton, !gameManiaGemsRecord.Accepted);
			}
			else
			{
				ChangeUpgradeButtonState(EvroTecPurchaseTypeEnum.GameManiaFunPoints,
					PageOfferConstants.GameManiaFpMoreButton, builder);
			}
			return builder.Build();
		}

		/// <summary>
		/// Maps the current button param to a tooltip state name and sets that state on the given
		/// node.
		/// </summary>
		protected void ChangeUpgradeButtonState(EvroTecPurchaseTypeEnum purchaseType, string upgradeButtonNodeId, IAnimationBuilder builder)
		{
			var tooltipButtonState = GetTooltipButtonState(GetButtonParam(purchaseType));
			builder.State.ChangeState(upgradeButtonNodeId, tooltipButtonState, false);
		}
		
		/// <summary>
		/// Virtual so a subclass can change or skip the promo button state; here it is skipped when
		/// UsePromoUpgradeButton is false.
		/// </summary>
		protected virtual void ChangeSecondPageFunTimeUpgradeButton(IAnimationBuilder builder)
		{
			if (UsePromoUpgradeButton)
			{
				ChangeUpgradeButtonState(EvroTecPurchaseTypeEnum.FunTimeUpgrade, PageOfferConstants.FunTimePromoButton, builder);	
			}
		}

		protected virtual void ChangeSecondPageGMUpgradeButton(IAnimationBuilder builder)
		{
			if (UsePromoUpgradeButton)
			{
				ChangeUpgradeButtonState(EvroTecPurchaseTypeEnum.GameManiaUpgrade, PageOfferConstants.GameManiaPromoButton, builder);
			}
		}

		/// <summary>
		/// Hide gives "empty"; Active and not accepted gives "up"; every other case gives "dis",
		/// e.g. State Active with Accepted true gives "dis", and so does State Inactive.
		/// </summary>
		private static string GetTooltipButtonState(ButtonParams buttonParam)
		{
			if (buttonParam.State != ButtonStateEnum.Hide)
			{
				return buttonParam.State == ButtonStateEnum.Active && !buttonParam.Accepted ? PageOfferConstants.NormalState : PageOfferConstants.Disabled;                
			}
			return PageOfferConstants.EmptyState;
		}

		/// <summary>
		/// Uses the same page branches as UpdateButtonsState, so each button that is shown gets its
		/// Cost text, e.g. second FT page available puts the FunTimeGems cost on "btn_funTime".
		/// </summary>
		private Monosyne.Actions.Interval.AbstractIntervalAction UpdateButtonPrices(EvroTecStoreModel storeModel)
		{
			var builder = AnimationBuilder.CreateParallel(_container);
			if (storeModel.IsFunTimeSecondPageAvailable)
			{
				builder.Text.ChangeText(PageOfferConstants.FunTimeMoreButton, GetButtonPrice(EvroTecPurchaseTypeEnum.FunTimeGems));
				if (UsePromoUpgradeButton)
				{
					builder.Text.ChangeText(PageOfferConstants.FunTimePromoButton, GetButtonPrice(EvroTecPurchaseTypeEnum.FunTimeUpgrade));
				}
			}
			else
			{
				builder.Text.ChangeText(PageOfferConstants.FunTimeFpMoreButton, GetButtonPrice(EvroTecPurchaseTypeEnum.FunTimeFunPoints));
			}
			if (storeModel.IsGameManiaSecondPageAvailable)
			{
				builder.Text.ChangeText(PageOfferConstants.GameManiaMoreButton, GetButtonPrice(EvroTecPurchaseTypeEnum.GameManiaGems));
				if (UsePromoUpgradeButton)
				{
					builder.Text.ChangeText(PageOfferConstants.GameManiaPromoButton, GetButtonPrice(EvroTecPurchaseTypeEnum.GameManiaUpgrade));
				}
			}
			else
			{
				builder.Text.ChangeText(PageOfferConstants.GameManiaFpMoreButton, GetButtonPrice(EvroTecPurchaseTypeEnum.GameManiaFunPoints));
			}
			return builder.Build();
		}

		private Monosyne.Actions.Interval.AbstractIntervalAction UpdateWeeks(EvroTecStoreModel storeModel)
		{
			// Per game, when its second page is available and dynamic text is on, writes the week
			// count to the offer and confirm texts and picks singular or plural states.
			var builder = AnimationBuilder.CreateSeries(_container);
			if (storeModel.IsFunTimeSecondPageAvailable && UseDynamicTextOnPromo)
			{
				builder.Text.ChangeText(PageOfferConstants.OfferCountWeekFT, storeModel.FunTimeWeeks);
				builder.Text.ChangeText(PageOfferConstants.ConfirmCountWeekFT, storeModel.FunTimeWeeks);
				// IsFunTimeOneWeek true puts both the intention and noun nodes into "week"; false
				// puts them into "weeks".
				builder.State.ChangeState(PageOfferConstants.FunTimeIntentionCountWeeks, storeModel.IsFunTimeOneWeek ?
					PageOfferConstants.OneIntentionCountWeeks:PageOfferConstants.SomeIntentionCountWeeks, false);
				builder.State.ChangeState(PageOfferConstants.FunTimeNounCountWeeks, storeModel.IsFunTimeOneWeek ?
					PageOfferConstants.OneNounCountWeeks:PageOfferConstants.SomeNounCountWeeks, false);
			}
			if (storeModel.IsGameManiaSecondPageAvailable && UseDynamicTextOnPromo)
			{
				builder.Text.ChangeText(PageOfferConstants.OfferCountWeekGM, storeModel.GameManiaWeeks);
				builder.Text.ChangeText(PageOfferConstants.ConfirmCountWeekGM, storeModel.GameManiaWeeks);
				builder.State.ChangeState(PageOfferConstants.GameManiaIntentionCountWeeks, storeModel.IsGameManiaOneWeek ? 
					PageOfferConstants.OneIntentionCountWeeks:PageOfferConstants.SomeIntentionCountWeeks, false);
				builder.State.ChangeState(PageOfferConstants.GameManiaNounCountWeeks, storeModel.IsGameManiaOneWeek? 
					PageOfferConstants.OneNounCountWeeks:PageOfferConstants.SomeNounCountWeeks, false);
			}
			return builder.Build();
		}

		protected override void OnBackButton()
		{
			OnBackToCalendar();
		}

		/// <summary>
		/// Parses the id mapping and wraps the scene object in one cached provider named "main";
		/// virtual so subclasses can supply their own container.
		/// </summary>
		protected virtual IActionFactoryContainer InitContainer()
		{
			var idMaps = ResourceMappingUtils.ParseDictionary(EvroTecStoreConstants.ResourceIdMapping);
			var resourceProviders = new List<IResourceProvider>
			{
				new ResourceProviderWithCache(new ResourceProvider("main", _sceneObject, true))
			};
			var defaultActionFactoryContainerProvider = new DefaultActionFactoryContainerProvider();
			return defaultActionFactoryContainerProvider.GetActionFactoryContainer(resourceProviders, idMaps);
		}

		private async void OnBackToCalendar()
		{
			// Handlers are removed first so that no purchase or dialog can start while the hide
			// animation plays.
			UnsubscribeButtons();
			var builder = AnimationBuilder.CreateSeries(_container);
				ChangeDialogueStatesToDefault(builder);
				builder.State.WaitState(PageOfferConstants.MainId, PageOfferConstants.HideId);
				// OnBack runs as the last action of the series, only after "main" has reached
				// "hide".
				builder.General.Custom(new Monosyne.Actions.FuncIntervalAction(OnBack));
			await _animationPlayer.PlayAndWaitForChannelFinished(ChannelId, builder.Build());
		}

		/// <summary>
		/// Resets both confirm dialogues so closing the popup while a dialog is open does not leave
		/// it visible.
		/// </summary>
		protected virtual void ChangeDialogueStatesToDefault(IAnimationBuilder builder)
		{
			builder.State.ChangeState(PageOfferConstants.ConfirmDialogueGM, PageOfferConstants.DefaultState, false);
			builder.State.ChangeState(PageOfferConstants.ConfirmDialogueFT, PageOfferConstants.DefaultState, false);
		}

		protected void UnsubscribeButtons()
		{
			// Removes every main handler and disables the back and gems buttons; the upgrade
			// handlers are removed only under the same UsePromoUpgradeButton condition that
			// SubscribeButtons uses.
			_buttonBackToCalendar.Clicked -= OnBackToCalendar;
			_buttonBackToCalendar.Disabled = true;
			_funTimeFunPointsButton.TouchEvent -= OnFunTimeFunPointsButtonTouch;
			_funTimeGemsButton.TouchEvent -= OnFunTimeGemsButtonTouch;
			_gameManiaFunPointsButton.TouchEvent -= OnGameManiaFunPointsButtonTouch;
			_gameManiaGemsButton.TouchEvent -= OnGameManiaGemsButtonTouch;
			if (UsePromoUpgradeButton)
			{
				_funTimeUpgradeButton.TouchEvent -= OnFunTimeUpgradeButtonTouch;
				_gameManiaUpgradeButton.TouchEvent -= OnGameManiaUpgradeButtonTouch;
			}
			_funTimeGemsButton.Disabled = true;
			_gameManiaGemsButton.Disabled = true;
		}

		private void SubscribeButtons()
		{
			// The back button is always reattached; each purchase button gets its handler only
			// when its param state is not Disabled, and the gems buttons are re-enabled in that
			// case.
			_buttonBackToCalendar.Clicked += OnBackToCalendar;
			_buttonBackToCalendar.Disabled = false;
			if (GetButtonParam(EvroTecPurchaseTypeEnum.FunTimeFunPoints).State != ButtonStateEnum.Disabled)
			{
				_funTimeFunPointsButton.TouchEvent += OnFunTimeFunPointsButtonTouch;
			}
			if (GetButtonParam(EvroTecPurchaseTypeEnum.FunTimeGems).State != ButtonStateEnum.Disabled)
			{
				_funTimeGemsButton.TouchEvent += OnFunTimeGemsButtonTouch;
				_funTimeGemsButton.Disabled = false;
			}
			if (GetButtonParam(EvroTecPurchaseTypeEnum.GameManiaFunPoints).State != ButtonStateEnum.Disabled)
			{
				_gameManiaFunPointsButton.TouchEvent += OnGameManiaFunPointsButtonTouch;
			}
			if (GetButtonParam(EvroTecPurchaseTypeEnum.GameManiaGems).State != ButtonStateEnum.Disabled)
			{
				_gameManiaGemsButton.TouchEvent += OnGameManiaGemsButtonTouch;
				_gameManiaGemsButton.Disabled = false;
			}
			if (UsePromoUpgradeButton)
			{
				SubscribeUpgradePromoButtons();
			}
		}

		private void SubscribeUpgradePromoButtons()
		{
			// Upgrade buttons are subscribed unless their state is Disabled or Hide, which is
			// stricter than the fun-points buttons, which are subscribed even when hidden.
			var funTimeUpgradeState = GetButtonParam(EvroTecPurchaseTypeEnum.FunTimeUpgrade).State;
			if (funTimeUpgradeState != ButtonStateEnum.Disabled && funTimeUpgradeState != ButtonStateEnum.Hide)
			{
				_funTimeUpgradeButton.TouchEvent += OnFunTimeUpgradeButtonTouch;
			}
			var gameManiaUpgradeState = GetButtonParam(EvroTecPurchaseTypeEnum.GameManiaUpgrade).State;
			if (gameManiaUpgradeState != ButtonStateEnum.Disabled && gameManiaUpgradeState != ButtonStateEnum.Hide)
			{
				_gameManiaUpgradeButton.TouchEvent += OnGameManiaUpgradeButtonTouch;
			}
		}

		/// <summary>
		/// Only taps on a not-yet-accepted purchase open the dialog. The main buttons are detached
		/// and the yes/no handlers attached before the dialog starts showing.
		/// </summary>
		protected virtual async void OnGameManiaGemsButtonTouch(WidgetNode node, Monosyne.Events.AbstractTouchEvent e)
		{
			if (!(e is Monosyne.Events.TapEvent))
			{
				return;
			}

			if (GetButtonParam(EvroTecPurchaseTypeEnum.GameManiaGems).Accepted)
			{
				return;
			}
			UnsubscribeButtons();
			SubscribeGameManiaConfirmationDialogButtons();

			var builder = AnimationBuilder.CreateSeries(_container);
			// Waits for the GM confirm dialogue to reach "show" on the shared channel.
			builder.State.WaitState(PageOfferConstants.ConfirmDialogueGM, PageOfferConstants.ShowId);
			await _animationPlayer.PlayAndWaitForChannelFinished(ChannelId, builder.Build());
		}

		/// <summary>
		/// FunTime counterpart of the GameMania gems handler: taps only, ignored once accepted,
		/// then the FT confirm dialogue is shown.
		/// </summary>
		protected virtual async void OnFunTimeGemsButtonTouch(WidgetNode node, Monosyne.Events.AbstractTouchEvent e)
		{
			if (!(e is Monosyne.Events.TapEvent))
			{
				return;
			}

			if (GetButtonParam(EvroTecPurchaseTypeEnum.FunTimeGems).Accepted)
			{
				return;
			}
			UnsubscribeButtons();
			SubscribeFunTimeConfirmationDialogButtons();

			var builder = AnimationBuilder.CreateSeries(_container);
			builder.State.WaitState(PageOfferConstants.ConfirmDialogueFT, PageOfferConstants.ShowId);
			await _animationPlayer.PlayAndWaitForChannelFinished(ChannelId, builder.Build());
		}

		/// <summary>
		/// Passes itself as the handler so HandleButtonWithTooltipTouch can detach and later
		/// reattach it on inactive presses.
		/// </summary>
		private void OnGameManiaUpgradeButtonTouch(WidgetNode node, Monosyne.Events.AbstractTouchEvent e)
		{
			if (!(e is Monosyne.Events.TapEvent))
			{
				return;
			}
			HandleButtonWithTooltipTouch(_gameManiaUpgradeButton, EvroTecPurchaseTypeEnum.GameManiaUpgrade, PageOfferConstants.GameManiaPromoButton, OnGameManiaUpgradeButtonTouch);
		}

		private void OnFunTimeUpgradeButtonTouch(WidgetNode node, Monosyne.Events.AbstractTouchEvent e)
		{
			if (!(e is Monosyne.Events.TapEvent))
			{
				return;
			}
			HandleButtonWithTooltipTouch(_funTimeUpgradeButton, EvroTecPurchaseTypeEnum.FunTimeUpgrade, PageOfferConstants.FunTimePromoButton, OnFunTimeUpgradeButtonTouch);
		}

		protected virtual void OnFunTimeFunPointsButtonTouch(WidgetNode node, Monosyne.Events.AbstractTouchEvent e)
		{
			if (!(e is Monosyne.Events.TapEvent))
			{
				return;
			}
			HandleButtonWithTooltipTouch(_funTimeFunPointsButton, EvroTecPurchaseTypeEnum.FunTimeFunPoints, PageOfferConstants.FunTimeFpMoreButton, OnFunTimeFunPointsButtonTouch);
		}

		protected virtual void OnGameManiaFunPointsButtonTouch(WidgetNode node, Monosyne.Events.AbstractTouchEvent e)
		{
			if (!(e is Monosyne.Events.TapEvent))
			{
				return;
			}
			HandleButtonWithTooltipTouch(_gameManiaFunPointsButton, EvroTecPurchaseTypeEnum.GameManiaFunPoints, PageOfferConstants.GameManiaFpMoreButton, OnGameManiaFunPointsButtonTouch);
		}

		/// <summary>
		/// Accepted purchases are ignored. Inactive detaches only this button, plays "dis_down"
		/// then "dis", and reattaches it afterwards, so no purchase starts. Any other state
		/// detaches every button; Active plays "down", starts the purchase, then "dis".
		/// </summary>
		protected async void HandleButtonWithTooltipTouch(WidgetNode button, 
		    EvroTecPurchaseTypeEnum evroTecPurchaseType, 
		    string buttonId, 
		    System.Action<WidgetNode, Monosyne.Events.AbstractTouchEvent> buttonHandler)
		{
			var buttonParam = GetButtonParam(evroTecPurchaseType);
		    if (buttonParam.Accepted)
		    {
		        return;
		    }
			if (buttonParam.State == ButtonStateEnum.Inactive)
			{
				button.TouchEvent -= buttonHandler;
			}
			else
			{
				UnsubscribeButtons();
			}
			var builder = AnimationBuilder.CreateSeries(_container);
			// Example: State Active gives isPressDown true, so the series is "down", purchase
			// call, "dis"; State Inactive gives "dis_down", "dis" without a purchase.
			var isPressDown = buttonParam.State == ButtonStateEnum.Active;
            builder.State.WaitState(buttonId, isPressDown ? PageOfferConstants.DownedState : PageOfferConstants.DownedStateAfterPress);
			if (isPressDown) 
			{
				// The purchase is queued as an action inside the series, so it fires after the
				// "down" state has been reached and before the button moves to "dis".
				builder.General.Custom(new Monosyne.Actions.FuncIntervalAction(() =>
				{
					OnPurchaseButtonClicked((int)evroTecPurchaseType);
				}));
			}
			builder.State.WaitState(buttonId, PageOfferConstants.Disabled);
			await _animationPlayer.PlayAndWaitForChannelFinished(ChannelId, builder.Build());
			// Uses the buttonParam read before the await, so the reattach matches the earlier
			// detach even if _buttonsParams was replaced meanwhile.
			if (buttonParam.State == ButtonStateEnum.Inactive)
			{
				button.TouchEvent += buttonHandler;
			}
		}

		/// <summary>
		/// Formats the Cost of the current param for the given purchase type.
		/// </summary>
		protected string GetButtonPrice(EvroTecPurchaseTypeEnum type)
		{
			var record = GetButtonParam(type);
			return _simpleDigitRangeFormatter.Format(record.Cost);
		}

		protected ButtonParams GetButtonParam(EvroTecPurchaseTypeEnum type)
		{
			// The enum is passed as int, and the lookup runs over the _buttonsParams list set by
			// the latest model update.
			return _storeModelBuilder.GetButtonParam((int) type, _buttonsParams);
		}

		// GameMania More gems Confirmation Dialog Methods
		protected virtual void SubscribeGameManiaConfirmationDialogButtons()
		{
			_noGameManiaButton.TouchEvent += OnNoGameManiaButtonTouch;
			_yesGameManiaButton.TouchEvent += ConfirmGameManiaGemsPurchase;
		}

		protected async void OnNoGameManiaButtonTouch(WidgetNode node, Monosyne.Events.AbstractTouchEvent e)
		{
			// Hides the dialog, which also detaches yes/no, and then reattaches the main buttons
			// after the hide animation finishes.
			await CloseGameManiaConfirmationDialog();
			SubscribeButtons();
		}

		protected virtual void UnsubscribeGameManiaConfirmationDialogButtons()
		{
			_noGameManiaButton.TouchEvent -= OnNoGameManiaButtonTouch;
			_yesGameManiaButton.TouchEvent -= ConfirmGameManiaGemsPurchase;
		}

		private void ConfirmGameManiaGemsPurchase(WidgetNode node, Monosyne.Events.AbstractTouchEvent e)
		{
			// Detaches yes/no before starting the purchase so a second touch cannot start it
			// again; the dialog stays visible until FinishBuying closes it.
			UnsubscribeGameManiaConfirmationDialogButtons();
			OnPurchaseButtonClicked((int)EvroTecPurchaseTypeEnum.GameManiaGems);
		}

		protected virtual async Task CloseGameManiaConfirmationDialog()
		{
			// Detaches yes/no before hiding so the dialog cannot be used during its hide
			// animation.
			UnsubscribeGameManiaConfirmationDialogButtons();
			var builder = AnimationBuilder.CreateSeries(_container);
			builder.State.WaitState(PageOfferConstants.ConfirmDialogueGM, PageOfferConstants.HideId);
			await _animationPlayer.PlayAndWaitForChannelFinished(ChannelId, builder.Build());
		}

		// More Funtime Gems Confirmation Dialog Methods
		protected virtual void SubscribeFunTimeConfirmationDialogButtons()
		{
			_noFunTimeButtonId.TouchEvent += OnNoFunTimeButtonIdTouch;
			_yesFunTimeButtonId.TouchEvent += ConfirmFunTimeGemsPurchase;
		}

		protected virtual void UnSubscribeFunTimeConfirmationDialogButtons()
		{
			_noFunTimeButtonId.TouchEvent -= OnNoFunTimeButtonIdTouch;
			_yesFunTimeButtonId.TouchEvent -= ConfirmFunTimeGemsPurchase;
		}

		protected async void OnNoFunTimeButtonIdTouch(WidgetNode node, Monosyne.Events.AbstractTouchEvent e)
		{
			// Same flow as the GameMania "no" handler: hide the FT dialog, then resubscribe the
			// main buttons.
			await CloseFunTimeConfirmationDialog();
			SubscribeButtons();
		}

		private void ConfirmFunTimeGemsPurchase(WidgetNode node, Monosyne.Events.AbstractTouchEvent e)
		{
			// Detaches the dialog handlers first, then starts the FunTimeGems purchase; the dialog
			// stays open until FinishBuying.
			UnSubscribeFunTimeConfirmationDialogButtons();
			OnPurchaseButtonClicked((int)EvroTecPurchaseTypeEnum.FunTimeGems);
		}

		protected virtual async Task CloseFunTimeConfirmationDialog()
		{
			// Detaches yes/no first, then waits for "confirm_dialogue_FT" to reach "hide" on the
			// shared channel.
			UnSubscribeFunTimeConfirmationDialogButtons();
			var builder = AnimationBuilder.CreateSeries(_container);
			builder.State.WaitState(PageOfferConstants.ConfirmDialogueFT, PageOfferConstants.HideId);
			await _animationPlayer.PlayAndWaitForChannelFinished(ChannelId, builder.Build());
		}

		public override async void FinishBuying(int purchaseType)
		{
		    // Only the two gems purchases have a confirmation dialog to close; every other
		    // purchase type does nothing here, and no handlers are reattached.
		    switch ((EvroTecPurchaseTypeEnum) purchaseType)
		    {
		        case EvroTecPurchaseTypeEnum.FunTimeGems:
		            await CloseFunTimeConfirmationDialog();
		            break;
		        case EvroTecPurchaseTypeEnum.GameManiaGems:
		            await CloseGameManiaConfirmationDialog();
		            break;
		    }
		}

		private void StartAppearAnimation()
		{
			var builder = AnimationBuilder.CreateSeries(_container);
			// Waits for "main" to reach "show"; played in a temporary channel and not awaited by
			// the constructor.
			builder.State.WaitState("main", "show");
			_animationPlayer.PlayInTemporaryChannel(builder.Build());
		}

		protected virtual void InitInteractiveComponents()
		{
			// These ids match the button ids in PageOfferConstants, so the same nodes serve as
			// touch targets and as targets of the state and text animations.
			_buttonBackToCalendar = Scene.FindById<ButtonNode>("btn_close");
			_funTimeFunPointsButton = Scene.FindById<WidgetNode>("btn_funTime_FP");
			_funTimeGemsButton = Scene.FindById<AbstractButtonNode>("btn_funTime");
			_funTimeUpgradeButton = Scene.FindById<WidgetNode>("btn_upgradeWeek");
			_gameManiaFunPointsButton = Scene.FindById<WidgetNode>("btn_gameMania");
			_gameManiaGemsButton = Scene.FindById<AbstractButtonNode>("btn_GMTime");
			_gameManiaUpgradeButton = Scene.FindById<WidgetNode>("btn_upgradeGMWeek");
			_noFunTimeButtonId = Scene.FindById<AbstractButtonNode>("btn_noFunTime");
			_yesFunTimeButtonId = Scene.FindById<AbstractButtonNode>("btn_yesFunTime");
			_noGameManiaButton = Scene.FindById<AbstractButtonNode>("btn_noGameMania");
			_yesGameManiaButton = Scene.FindById<AbstractButtonNode>("btn_yesGameMania");
		}

		private void InitAnimationComponents()
		{
			// The container must exist before any builder runs; the player is driven by the
			// scene's frame pulse.
			_container = InitContainer();
			_animationPlayer = new AnimationPlayer(_sceneObject.GetFramePulse(), 1, this);
		}

		private static EvroTecStoreModel CastToEvroTecStoreModel(IStoreModel storeModel)
		{
			// Returns null for any other model type after logging the error; callers use the
			// result without a null check.
			var model = storeModel as EvroTecStoreModel;
			if (!(storeModel is EvroTecStoreModel))
			{
				Logger.Error("Can not cast IStoreModel to EvroTecStoreModel");
			}
			return model;
		}

		/// <summary>
		/// Expose the shared container and player so subclasses can build and play their own
		/// sequences on them.
		/// </summary>
		protected IActionFactoryContainer GetActionContainer()
		{
			return _container;
		}

		protected IAnimationPlayer GetAnimationPlayer()
		{
			return _animationPlayer;
		}
	}
	
	/// <summary>
	/// Scene node ids and animation state names used by the popup's builders; the singular/plural
	/// state names are shared, while the nodes they are applied to differ per game.
	/// </summary>
	internal class PageOfferConstants
	{
		public const string OfferCountWeekFT = "offer_countWeek_FT";
		public const string OfferCountWeekGM = "offer_countWeek_GM";
		
		public const string FunTimeIntentionCountWeeks = "week_FT";
		public const string GameManiaIntentionCountWeeks = "week_GM";
		public const string OneIntentionCountWeeks = "week";
		public const string SomeIntentionCountWeeks = "weeks";
		
		public const string FunTimeNounCountWeeks = "confirmWeekFT";
		public const string GameManiaNounCountWeeks = "confirmWeekGM";						
		public const string OneNounCountWeeks = "week";
		public const string SomeNounCountWeeks = "weeks";
		
		public const string ConfirmCountWeekFT = "confirm_countWeek_FT";
		public const string ConfirmCountWeekGM = "confirm_countWeeks_GM";
		
		public const string FunTimeFpMoreButton = "btn_funTime_FP";
		public const string FunTimeMoreButton = "btn_funTime";
		public const string FunTimePromoButton = "btn_upgradeWeek";
		
		public const string GameManiaFpMoreButton = "btn_gameMania";
		public const string GameManiaMoreButton = "btn_GMTime";
		public const string GameManiaPromoButton = "btn_upgradeGMWeek";

		/// <summary>
		/// Confirm-dialogue nodes move between "show", "hide" and "default" states.
		/// </summary>
		public const string ConfirmDialogueGM = "confirm_dialogue_GM";
		public const string ConfirmDialogueFT = "confirm_dialogue_FT";
		public const string MainId = "main";
		public const string HideId = "hide";
		public const string ShowId = "show"; 
		public const string DefaultState = "default";
		/// <summary>
		/// Press-animation states: "down" for active presses, "dis_down" for inactive ones, then
		/// "dis" afterwards; "up" and "empty" come from GetTooltipButtonState.
		/// </summary>
		public const string DownedState = "down";
		public const string DownedStateAfterPress = "dis_down";
        public const string NormalState = "up";
		public const string Disabled = "dis";
		public const string EmptyState = "empty";
	}
}
