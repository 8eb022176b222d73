/*
 * Base controller for a lotto-style bonus screen. It loads remote asset packages, creates a
 * template ball and a TScreen view, and runs a ball shuffle animation. It asks the time-bonus
 * service to process or describe the bonus, collects the bonus through the user-bonus service, and
 * plays a coin animation over the event bus. Subclasses supply BonusType and the already-collected
 * popup, and they drive the sequence; TryCreateResources must succeed before Shuffle or
 * StartCoinsAnimation, because both read Screen. Screen, the template ball and the animator are
 * held here and released in OnDispose, while the tracking helpers log dialog, buy and failure
 * events.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using Core.Utils;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Analytics.FeaturesTracking;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.GameState;
using BRITEVEX.Contracts.Notifications;
using BRITEVEX.LottoBonus.Animation;
using BRITEVEX.LottoBonus.Settings;
using BRITEVEX.LottoBonus.View;
using BRITEVEX.Payments.API.Analytics;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.Shared.ContactSupport;
using BRITEVEX.TimeBonuses.API.Model.LottoBonus.Shuffle;
using BRITEVEX.TimeBonuses.API.Model.LottoBonus.Settings;
using BRITEVEX.TimeBonuses.API.Service;
using BRITEVEX.Trs.API.Contracts.Service;
using BRITEVEX.Trs.API.Model.Loyalty;
using BRITEVEX.Trs.API.Settings;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.Promotions.Contracts;
using BRITEVEX.Promotions.Model;
using TaskExtensions = Core.Utils.TaskUtils;

namespace BRITEVEX.LottoBonus.Controller
{
	/// <summary>
	/// The controller's result type is LottoBonusResult, and TScreen is the concrete view built
	/// through UIFactory. CommandFactory is exposed so that commands such as ContactSupportCommand
	/// can execute with this controller.
	/// </summary>
	public abstract class LottoBonusControllerBase<TScreen> : UIControllerWithResultBase<LottoBonusResult>, 
		ICommandFactoryAware where TScreen : LottoBonusScreenBase
	{
		protected readonly GameSession GameSession;
		protected readonly Game Game;
		protected readonly IExecutionStrategies ExecutionStrategies;
		protected readonly IBalanceUpdater BalanceUpdater;
		protected readonly IAllowNotificationsTrigger AllowNotificationsTrigger;
		protected readonly ITrsService TrsService;
		protected readonly ILoyaltyService LoyaltyService;
		protected readonly IDynamicConfig DynamicConfig;
		protected readonly LottoBonusSettings LottoBonusSettings;
		protected readonly IRemoteAssetsHandler AssetsHandler;
		protected readonly IFeatureProvider FeatureProvider;
		protected readonly ITimeBonusesService TimeBonusesService;
		protected readonly IPromotionProvider PromotionProvider;
		protected readonly IUserBonusService UserBonusService;

		/// <summary>
		/// Screen stays null until TryCreateResources succeeds, and OnDispose handles that case
		/// through DisposeIfNotNull.
		/// </summary>
		protected TScreen Screen;
		protected double BonusValue;
		/// <summary>
		/// BonusId is the identifier that CollectBonus sends to UserBonusService.Collect together
		/// with BonusType.
		/// </summary>
		protected string BonusId;

		private readonly SlotomaniaAnalytics _analytics;
		private readonly ICommandFactory _commandFactory;
		private readonly LoyaltySettings _loyaltySettings;
		private readonly IEventBusService _eventBusService;
		private readonly IApplicationStateHolder _applicationStateHolder;
		/// <summary>
		/// The template ball is created alongside Screen and, like it, is disposed in OnDispose.
		/// </summary>
		private LottoBonusBall _templateBall;
		private LoyaltyStatus _userLoyaltyStatus;
		/// <summary>
		/// Shuffle sets the animator and keeps it so that OnDispose can stop a running animation.
		/// </summary>
		private LottoBallsAnimator _animator;

		protected abstract BonusTypeId BonusType { get; }

		protected LottoBonusControllerBase(IUIFactory uiFactory,
			IOverlayFactory overlayFactory,
			ICommandFactory commandFactory,
			IExecutionStrategies executionStrategies,
			GameSession gameSession,
			Game game,
			SlotomaniaAnalytics slotomaniaAnalytics,
			IBalanceUpdater balanceUpdater,
			IAllowNotificationsTrigger allowNotificationsTrigger,
			ITrsService trsService,
			ILoyaltyService loyaltyService,
			IDynamicConfig dynamicConfig,
			LottoBonusSettings lottoBonusSettings,
			IRemoteAssetsHandler assetsHandler,
			LoyaltySettings loyaltySettings,
			IEventBusService eventBusService,
			IApplicationStateHolder applicationStateHolder,
			IFeatureProvider featureProvider,
			IPromotionProvider promotionProvider,
			ITimeBonusesService timeBonusesService,
			IUserBonusService userBonusService) : base(uiFactory, overlayFactory)
		{
			_commandFactory = commandFactory;
			ExecutionStrategies = executionStrategies;
			GameSession = gameSession;
			Game = game;
			_analytics = slotomaniaAnalytics;
			BalanceUpdater = balanceUpdater;
			AllowNotificationsTrigger = allowNotificationsTrigger;
			TrsService = trsService;
			LoyaltyService = loyaltyService;
			DynamicConfig = dynamicConfig;
			LottoBonusSettings = lottoBonusSettings;
			AssetsHandler = assetsHandler;
			_loyaltySettings = loyaltySettings;
			_eventBusService = eventBusService;
			_applicationStateHolder = applicationStateHolder;
			FeatureProvider = featureProvider;
			PromotionProvider = promotionProvider;
			TimeBonusesService = timeBonusesService;
			UserBonusService = userBonusService;
		}

		public ICommandFactory CommandFactory => _commandFactory;

		public override bool HasFastInitialization => true;

		protected bool IsStatusBoostActive => GameSession.Promotions.IsEnabled(GamePromotion.Status, false);

		public LoyaltyStatus UserLoyaltyStatus
		{
			// The status is recomputed on every read and cached in _userLoyaltyStatus. During
			// loyalty or TRS maintenance, the OldSocialStatus setting is used. Otherwise a Diamond
			// status is reported as Sapphire unless the ShowDiamondSegment segment is enabled; for
			// example, Diamond with the segment off yields Sapphire, and any other status passes
			// through unchanged.
			get
			{
				if (IsTrsServiceMaintenance)
				{
					_userLoyaltyStatus = _loyaltySettings.OldSocialStatus.Value;
				}
				else if (LoyaltyService.SocialStatus == LoyaltyStatus.Diamond && !FeatureProvider.IsSegmentIdEnabled(GameFeature.ShowDiamondSegment))
				{
					_userLoyaltyStatus = LoyaltyStatus.Sapphire;
				}
				else
				{
					_userLoyaltyStatus = LoyaltyService.SocialStatus;
				}
				return _userLoyaltyStatus;
			}
		}

		/// <summary>
		/// This is true when either service reports maintenance, and UserLoyaltyStatus then stops
		/// reading the status from LoyaltyService.
		/// </summary>
		protected bool IsTrsServiceMaintenance => LoyaltyService.IsMaintenance || TrsService.IsMaintenance;

		protected override void OnInitialize()
		{
		}

		protected override void OnDispose()
		{
			// Screen and the ball are null-checked because disposal can happen when
			// TryCreateResources never ran or returned false before assigning them.
			Screen.DisposeIfNotNull();
			_templateBall.DisposeIfNotNull();
			if (_animator != null)
			{
				_animator.Stop();
			}
		}

		/// <summary>
		/// The method returns false without creating views if either package fails or the
		/// controller dies during a download. The ball package is requested first, then the screen
		/// package that the caller names.
		/// </summary>
		protected async Task<bool> TryCreateResources(string screenPackage)
		{
			var isBallPackageLoaded = await AssetsHandler.RequestAndWait("lottobonus_ball", StopToken, ViewContext, OverlayFactory);
			if (!IsControllerAlive || !isBallPackageLoaded)
			{
				return false;
			}

			var isAnimationPackageLoaded = await AssetsHandler.RequestAndWait(screenPackage, StopToken, ViewContext, OverlayFactory);
			if (!IsControllerAlive || !isAnimationPackageLoaded)
			{
				return false;
			}

			// Both views are built concurrently. If the controller died while waiting, the new
			// views are disposed here, since they were never stored in the fields that OnDispose
			// releases.
			var lottoBonusBallTask = TaskExtensions.Run(() => UIFactory.CreateAndInitialize<LottoBonusBall>());
			var screenTask = TaskExtensions.Run(() => CreateScreen());
			await Task.WhenAll(lottoBonusBallTask, screenTask);
			if (!IsControllerAlive)
			{
				lottoBonusBallTask.Result.DisposeIfNotNull();
				screenTask.Result.DisposeIfNotNull();
				return false;
			}
			_templateBall = lottoBonusBallTask.Result;
			Screen = screenTask.Result;
			return true;
		}

		private TScreen CreateScreen()
		{
			return UIFactory.CreateAndInitialize<TScreen>();
		}

		/// <summary>
		/// Shuffle requires Screen, because the animator takes its balls, finish animation, scale
		/// and sphere geometry from it. winIndexes go to Animate, and the returned task is the
		/// animator's own.
		/// </summary>
		protected Task Shuffle(AnimatorConfiguration ballConfiguration, List<int> winIndexes)
		{
			_animator = new LottoBallsAnimator(Screen.AnimatingBalls,
				ballConfiguration,
				Screen.FinishBallAnim,
				Screen.Scale,
				Screen.SphereR,
				Screen.WorldSphereX,
				Screen.WorldSphereY);

			return _animator.Animate(winIndexes);
		}

		/// <summary>
		/// The as cast yields null when the service returns a model of another type, so callers
		/// must handle a null result.
		/// </summary>
		protected async Task<LottoBonusShuffleModel> SpinBonus()
		{
			var model = await TimeBonusesService.ProcessBonus(BonusType);
			return model as LottoBonusShuffleModel;
		}

		/// <summary>
		/// As with SpinBonus, a settings model of any other type comes back as null.
		/// </summary>
		protected async Task<LottoBonusSettingsModel> GetLottoBonusSettings()
		{
			var model = await TimeBonusesService.GetSettings(BonusType);
			return model as LottoBonusSettingsModel;
		}

		/// <summary>
		/// An overlay covers ViewContext for the whole call and is removed when the using block
		/// exits, including on exception. The collect call is combined with three strategies: retry
		/// with a popup when there is no internet, ShowAlreadyCollectedPopup for an
		/// ApiResponseException whose code ServerErrorRegistry recognises as already collected, and
		/// ShowErrorPopup for recoverable exceptions.
		/// </summary>
		protected async Task<CollectUserBonusResponse> CollectBonus()
		{
			using (OverlayFactory.Show(ViewContext))
			{
				return await Exec.AsyncBlock(() => UserBonusService.Collect(BonusId, BonusType, true))
					.With(
						func => ExecutionStrategies.RetryIfNoInternetWithPopup(func, ViewContext, stopToken: StopToken))
					.With(func =>
						ExecutionStrategies.ExecuteOnException<ApiResponseException, CollectUserBonusResponse>(func,
							ShowAlreadyCollectedPopup,
							ex => ServerErrorRegistry.IsBonusAlreadyCollectedError(ex.ErrorCode)))
					.With(func => ExecutionStrategies.ExecuteOnRecoverableException(func, ShowErrorPopup)).Build();
			}
		}

		protected abstract Task ShowAlreadyCollectedPopup();

		protected Task StartCoinsAnimation(double bonusValue, double realBalance)
		{
			return ShowSecondCurrencyCoinsAnimation(bonusValue, realBalance);
		}

		/// <summary>
		/// The returned task completes when the coins animation reports CoinsAnimationFinished or
		/// when StopToken fires, whichever comes first. Both paths run closeAction, which releases
		/// the subscriptions.
		/// </summary>
		private Task ShowSecondCurrencyCoinsAnimation(double bonusValue, double realBalance)
		{
			var showResult = new TaskCompletionSource<Unit>();
			// The lambda captures the variable rather than the array, so closeAction disposes
			// whichever array is assigned when it runs. The empty initial value keeps an early
			// call from disposing null.
			IDisposable[] subscriptions = { };
			Action closeAction = () =>
			{
				subscriptions.DisposeAll();
				showResult.TrySetResult(Unit.Nothing);
			};

			// Subscriptions are made before Publish so a CoinsAnimationFinished raised during
			// Publish is not missed. Either the finish event or stop token completes the task;
			// TrySetResult ignores whichever fires second, since a completion source completes once.
			subscriptions = new[] {
				_eventBusService.SubscribeSimple("BRITEVEX.Arena:Coins", "CoinsAnimationFinished", closeAction),
				StopToken.Register(closeAction)
			};
			// If closeAction already ran while subscribing, it disposed only the empty array, so
			// the newly created subscriptions are released here.
			if (showResult.Task.IsCompleted)
			{
				subscriptions.DisposeAll();
			}
			// The parameters carry the screen's container node, the bonus amount and the balance,
			// so Screen must already exist.
			_eventBusService.Publish("BRITEVEX.Arena:Coins",
				"StartCoinsAnimation",
				new CoinsFlyFixedAnimationParameters(Screen.CoinsAnimationContainerNode, bonusValue, realBalance));

			return showResult.Task;
		}

		/// <summary>
		/// This is the fallback for recoverable collect errors; it runs the contact-support command
		/// with this controller as context.
		/// </summary>
		protected Task ShowErrorPopup()
		{
			return CommandFactory
				.Get<ContactSupportCommand>()
				.Execute(this);
		}

		/// <summary>
		/// The impression, buy, failure and action helpers build their events through the analytics
		/// builder and tag them with the transaction funnel before logging.
		/// </summary>
		protected void TrackImpressionSuccessEvent(string dialogType)
		{
			_analytics.LogEvent(_analytics.CreateEventBuilder(GameFeatureEvents.GameFeatureDialogImpressionSuccessEvent(GameFeatureTypes.Dialog, dialogType, "n"))
				.ApplyFunnel("transaction")
				.Build());
		}

		protected void TrackUserBuyEvent(TransactionSourceType transactionSourceType)
		{
			// The event records the given transaction source along with the current application
			// state from _applicationStateHolder.
			_analytics.LogEvent(_analytics.CreateEventBuilder(BuyActionEvents
					.UserBuyActionEvent(transactionSourceType, _applicationStateHolder.ApplicationState, "BUSINESS_MONITORING"))
				.ApplyFunnel("transaction")
				.Build());
		}

		protected void TrackImpressionFailedEvent()
		{
			_analytics.LogEvent(_analytics.CreateEventBuilder(GameFeatureEvents.GameFeatureDialogImpressionFailEvent(GameFeatureTypes.Dialog, GameFeatureDialogTypes.None, GameFeatureErrorCodeTypes.None))
				.ApplyFunnel("transaction")
				.Build());
		}

		protected void TrackMonetizationFailedEvent(string dialogName)
		{
			_analytics.LogEvent(_analytics.CreateEventBuilder(MonetizationDialogImpressionEvents
					.MonetizationDialogImpressionFailEvent(string.Empty, string.Empty, 0d, dialogName))
				.ApplyFunnel("transaction")
				.Build());
		}

		protected void TrackDialogActionEvent(string dialogType, string actionType)
		{
			_analytics.LogEvent(_analytics.CreateEventBuilder(GameFeatureEvents.GameFeatureDialogUserActionEvent(GameFeatureTypes.Dialog, dialogType, actionType, "n"))
				.ApplyFunnel("transaction")
				.Build());
		}

		/// <summary>
		/// Unlike the other helpers, this logs a bare named event with no funnel applied.
		/// </summary>
		protected void TrackSimpleEvent(string eventName)
		{
			_analytics.LogEvent(ES.Event(eventName));
		}
	}
}
