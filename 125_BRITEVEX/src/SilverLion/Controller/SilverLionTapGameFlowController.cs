/*
 * Runs one tap-game session: it downloads asset bundles, builds the round data (a fresh freemium
 * or premium play from the game service, or a restored transition state from the start data),
 * creates the view with its game, roar and tooltip presenters, and shows the view until it closes.
 * The steps in OnStart each return a bool, and the chain stops at the first failure. Presenter
 * events then drive the rest: a finished round is reported to the service, the results are
 * animated, and after the first round a premium round can be bought and played on the same view.
 * The _roundsFinished counter decides whether a finish counts as freemium or premium and whether
 * the session ends after the coin animation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Linq.Extras;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.SocialNetwork;
using BRITEVEX.CoinsFlyAnimation.Api.Command;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using BRITEVEX.SilverLion.Command;
using BRITEVEX.SilverLion.Data;
using BRITEVEX.SilverLion.Data.Model;
using BRITEVEX.SilverLion.Presenter;
using BRITEVEX.SilverLion.Service;
using BRITEVEX.SilverLion.View.Game;
using BRITEVEX.SilverLion.View.Popup;
using BRITEVEX.SkuHandler.API.Factory;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.Boosters.API.Service;
using BRITEVEX.Tutorial.Service;
using XLog;

namespace BRITEVEX.SilverLion.Controller
{
	public class SilverLionTapGameFlowController : UIControllerWithResultBase<Unit>
	{
		/// <summary>
		/// Round type strings sent to the game service on PlayGame and FinishGame.
		/// </summary>
		private const string FreemiumType = "FREEMIUM";
		private const string PremiumType = "PREMIUM";
		/// <summary>
		/// Reward type that ProcessTapInfo sends to the roar presenter instead of the game
		/// presenter.
		/// </summary>
		private const string RoarRewardType = "ROAR";
		private const string SilverLionTapGameTutorialType = "SilverLionTapGameTutorial";
		/// <summary>
		/// Timeout passed to SilverLionLoadAssetsCommand for the initial downloads;
		/// StartPremiumRoundFlow passes 30 instead.
		/// </summary>
		private const int DownloadMainResourceTimeout = 60;
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("SilverLionTapGameFlowController", null);
		private readonly ISilverLionTapsGameService _gameService;
		private readonly ICommandFactory _commandFactory;
		private readonly IPresenterFactory _presenterFactory;
		private readonly ISecondCurrencyBalanceService _balanceService;
		private readonly ITutorialService _tutorialService;
		private readonly ISkuIconFactory _skuIconFactory;
		private readonly IRemoteAssetsHandler _remoteAssetsHandler;
		private readonly IBoostersService _boostersService;
		private readonly ISocialNetworkProfileProvider _socialNetworkProfileProvider;
		private readonly IControllerRunner _controllerRunner;
		private readonly SilverLionTapGameStartFlowData _startFlowData;
		private readonly SilverLionTapsGameDataBuilder _dataBuilder;

		private SilverLionTapGameView _gameView;
		private SilverLionTapGamePlayModel _playModel;
		private SilverLionTapGameFinishModel _finishModel;
		private SilverLionTapsGamePresenter _gamePresenter;
		/// <summary>
		/// Icon node for each sphere, keyed by SphereId, rebuilt by every PrepareSkuIconsToSpheres
		/// call and handed to the presenters.
		/// </summary>
		private Dictionary<int, AbstractNode> _additionalSku;
		private SilverLionTapGameRoarPresenter _roarPresenter;
		private SilverLionTapGameTooltipPresenter _tooltipPresenter;
		/// <summary>
		/// Built only in PreparePlayData, so it stays null for TRANSITION starts; the TRANSITION
		/// branch of InitPresenter does not read it.
		/// </summary>
		private SilverLionStartRoundParams _presenterStartParams;
		/// <summary>
		/// Starts at 0 for freemium and at 1 for PLAY_PREMIUM or TRANSITION starts. OnRoundFinished
		/// sends PREMIUM whenever it is above 0, and OnShowCoinsAnimation uses it to choose between
		/// starting the premium round and ending the session.
		/// </summary>
		private int _roundsFinished;
		/// <summary>
		/// Both dictionaries are replaced by new instances from the parse command in
		/// ParseSkuTextForTooltip, so each presenter holds whichever instance it was given at the
		/// time.
		/// </summary>
		private Dictionary<int, string> _tooltipData;
		private Dictionary<int, string> _skuTextData;

		public SilverLionTapGameFlowController(IUIFactory uiFactory, IOverlayFactory overlayFactory, ISilverLionTapsGameService gameService,
		                                       SilverLionTapGameStartFlowData startFlowData, ICommandFactory commandFactory, IPresenterFactory presenterFactory,
		                                       ISecondCurrencyBalanceService balanceService, ITutorialService tutorialService, ISkuIconFactory skuIconFactory,
		                                       IRemoteAssetsHandler remoteAssetsHandler, IBoostersService boostersService,
		                                       ISocialNetworkProfileProvider socialNetworkProfileProvider, IControllerRunner controllerRunner,
		                                       SilverLionTapsGameDataBuilder dataBuilder) :
			base(uiFactory, overlayFactory)
		{
			_gameService = gameService;
			_startFlowData = startFlowData;
			_commandFactory = commandFactory;
			_presenterFactory = presenterFactory;
			_balanceService = balanceService;
			_tutorialService = tutorialService;
			_skuIconFactory = skuIconFactory;
			_remoteAssetsHandler = remoteAssetsHandler;
			_boostersService = boostersService;
			_socialNetworkProfileProvider = socialNetworkProfileProvider;
			_controllerRunner = controllerRunner;
			_dataBuilder = dataBuilder;
			_tooltipData = new Dictionary<int, string>();
			_skuTextData = new Dictionary<int, string>();
		}

		protected override void OnInitialize()
		{
		}

		protected override void OnStart()
		{
			// TRANSITION starts restore state from the start data; every other round type asks the
			// service for a new play. Both then share CreatePresenter and RunGameFlow, and
			// Complete runs once the view's popup has been closed.
			if (_startFlowData.RoundType == SilverLionTapGameRoundType.TRANSITION)
			{
				Observable.FromAsync(DownloadAssets)
				          .ThenIfTrue(PrepareTransitionRecovery)
				          .ThenIfTrue(CreatePresenter)
				          .ThenIfTrue(RunGameFlow)
				          .Then(() => Complete(Unit.Nothing), StopToken);
			}
			else
			{
				Observable.FromAsync(DownloadAssets)
				          .ThenIfTrue(PreparePlayData)
				          .ThenIfTrue(CreatePresenter)
				          .ThenIfTrue(RunGameFlow)
				          .Then(() => Complete(Unit.Nothing), StopToken);
			}
		}

		/// <summary>
		/// The base bundle is always required. The premium bundle is also awaited for every round
		/// type except PLAY_FREEMIUM. A failure in either returns false, and RequestResources has
		/// already shown the error popup.
		/// </summary>
		private async Task<bool> DownloadAssets()
		{
			Log.Log(XLog.LogLevel.Info, $"Request assets for tag: {"silver_lion_game_2_0"} with timeout: {DownloadMainResourceTimeout}");
			var baseResourcesDownloaded = await RequestResources("silver_lion_game_2_0");
			if (!IsControllerAlive || !baseResourcesDownloaded)
			{
				return false;
			}

			// Stays true when the premium bundle is not requested, so a freemium start depends
			// only on the base bundle.
			var belligerent = true;
			if (_startFlowData.RoundType != SilverLionTapGameRoundType.PLAY_FREEMIUM)
			{
				Log.Log(XLog.LogLevel.Info, $"Request assets for tag: {"silver_lion_game_2_0_premium"} with timeout: {DownloadMainResourceTimeout}");
				belligerent = await RequestResources("silver_lion_game_2_0_premium");
			}

			return baseResourcesDownloaded && belligerent;
		}

		/// <summary>
		/// Shows the error popup (flag true) when loading fails or the controller is no longer
		/// alive, then returns the load result unchanged.
		/// </summary>
		private async Task<bool> RequestResources(string tag)
		{
			var isAssetsReady = await _commandFactory.Get<SilverLionLoadAssetsCommand>()
			                                         .Execute(tag, StopToken, DownloadMainResourceTimeout);

			if (!IsControllerAlive || !isAssetsReady)
			{
				await _commandFactory.Get<SilverLionShowErrorPopupCommand>().Execute(ViewContext, StopToken, true);
			}

			return isAssetsReady;
		}

		/// <summary>
		/// Restores a round from TransitionData. It fails at once when that data is null, builds
		/// both the play and finish models from it, and counts one finished round so that later
		/// finishes are reported as PREMIUM.
		/// </summary>
		private async Task<bool> PrepareTransitionRecovery()
		{
			if (_startFlowData.TransitionData == null)
			{
				return false;
			}

			_playModel = _dataBuilder.BuildTransitionRestoringPlayModel(_startFlowData.TransitionData.RoundRewards);
			_finishModel = _dataBuilder.BuildTransitionRestoringFinishModel(_startFlowData.TransitionData);

			_roundsFinished++;

			var isAssetsCreated = await PrepareSkuIconsToSpheres(_playModel.SphereModel);
			if (!IsControllerAlive || !isAssetsCreated)
			{
				return false;
			}

			await ParseSkuTextForTooltip(_playModel.SphereModel);
			if (!IsControllerAlive)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Asks the service for a new round. A PLAY_PREMIUM start counts as one finished round and
		/// plays with the PREMIUM type. An empty model shows the error popup with flag false. After
		/// the sphere icons are ready, the start parameters are packed for InitPresenter.
		/// </summary>
		private async Task<bool> PreparePlayData()
		{
			var roundType = FreemiumType;
			if (_startFlowData.RoundType == SilverLionTapGameRoundType.PLAY_PREMIUM)
			{
				_roundsFinished++;
				roundType = PremiumType;
			}

			_playModel = await _gameService.PlayGame(_startFlowData.Guid, roundType);
			if (!IsControllerAlive || _playModel == SilverLionTapGamePlayModel.Empty)
			{
				await _commandFactory.Get<SilverLionShowErrorPopupCommand>().Execute(ViewContext, StopToken, false);
				return false;
			}

			var isAssetsCreated = await PrepareSkuIconsToSpheres(_playModel.SphereModel);
			if (!IsControllerAlive || !isAssetsCreated)
			{
				return false;
			}

			// The third argument is half the tap queue length, using integer division: a queue of
			// 11 entries gives 5. ProcessTapInfo is passed as the per-tap callback.
			_presenterStartParams = new SilverLionStartRoundParams(_playModel.GameTime, _playModel.ExtraTime, _playModel.Rewards.Count / 2,
			                                                       ProcessTapInfo, _additionalSku,
			                                                       _startFlowData.RoundType == SilverLionTapGameRoundType.PLAY_PREMIUM,
			                                                       _playModel.PromoExtraTime);
			return true;
		}

		/// <summary>
		/// Creates one icon for each sphere and keeps the first node of each result (null if the
		/// factory returned none). Dictionary.Add throws if two spheres share a SphereId. If the
		/// controller dies mid-loop, every icon created so far is disposed, including the current
		/// batch, and the method returns false.
		/// </summary>
		private async Task<bool> PrepareSkuIconsToSpheres(IReadOnlyList<SphereModel> sphereModel)
		{
			_skuTextData.Clear();
			_additionalSku = new Dictionary<int, AbstractNode>();

			foreach (var model in sphereModel)
			{
				var icon = await CreateSkuRewardIcon(model);
				if (!IsControllerAlive)
				{
					foreach (var item in _additionalSku)
					{
						item.Value.DisposeIfNotNull();
					}

					icon.DisposeAll();

					return false;
				}

				_additionalSku.Add(model.SphereId, icon.FirstOrDefault());
			}

			return true;
		}

		private Task<AbstractNode[]> CreateSkuRewardIcon(SphereModel sphereModel)
		{
			// Wraps a single sphere's SKU in a one-element array for the batch icon factory. This
			// call passes an empty string and no cancellation token.
			return _skuIconFactory.CreateManyAsync(new[] { sphereModel.SkuModel }, "", default(CancellationToken));
		}

		/// <summary>
		/// Creates the view first, because all three presenters are built on it. The tooltip text
		/// is parsed before InitPresenter because InitPresenter passes _tooltipData and
		/// _skuTextData to the presenters. It succeeds only if all three presenters were created.
		/// </summary>
		private async Task<bool> CreatePresenter()
		{
			_gameView = await UIFactory.CreateAndInitializeAsync<SilverLionTapGameView>(StopToken);
			if (_gameView == null || !IsControllerAlive)
			{
				return false;
			}

			_roarPresenter = _presenterFactory.CreateWithParam<SilverLionTapGameRoarPresenter, SilverLionTapGameView, bool>(_gameView, _playModel.WithVibration);
			_gamePresenter = _presenterFactory.Create<SilverLionTapsGamePresenter, SilverLionTapGameView>(_gameView);
			_tooltipPresenter = _presenterFactory.CreateWithParameters<SilverLionTapGameTooltipPresenter, SilverLionTapGameView>(_gameView);

			await ParseSkuTextForTooltip(_playModel.SphereModel);
			if (!IsControllerAlive)
			{
				return false;
			}

			await InitPresenter();

			return _gamePresenter != null && _roarPresenter != null && _tooltipPresenter != null;
		}

		/// <summary>
		/// TRANSITION restores the finished-round totals, with coins and jackpot summed into one
		/// value, plus the premium info tiles. PLAY_PREMIUM first runs the premium restoring
		/// command on the view. Every other type gets a promo callback only when the model is a
		/// promo and its initial tiles hold at least one element across all arrays: for example,
		/// arrays of lengths 0 and 2 sum to 2, so the callback is passed.
		/// </summary>
		private async Task InitPresenter()
		{
			switch (_startFlowData.RoundType)
			{
				case SilverLionTapGameRoundType.TRANSITION:
					_gamePresenter.RestoreGameWithTransition(_finishModel.TotalCoinsWinValue + _finishModel.TotalJackpotWinValue,
					                                         _finishModel.TotalGemsWinValue, _additionalSku, _skuTextData);
					_roarPresenter.InitFreemiumTransitionRestoring(_finishModel.PremiumRoundInfoModel.FinalTiles,
					                                               _finishModel.PremiumRoundInfoModel.TotalJackpotWinValue);
					_tooltipPresenter.SetInitTooltipData(_finishModel.PremiumRoundInfoModel.FinalTiles, _tooltipData);
					break;

				case SilverLionTapGameRoundType.PLAY_PREMIUM:
					await _commandFactory.Get<SilverLionPreparePremiumRoundRestoringCommand>().Execute(_gameView, StopToken);

					_gamePresenter.SetInitialData(_presenterStartParams, _skuTextData, null);
					_roarPresenter.InitPremiumRoundTiles(_playModel.InitTiles, _playModel.JackpotValue);
					_tooltipPresenter.SetInitTooltipData(_playModel.InitTiles, _tooltipData);
					break;

				default:
					_gamePresenter.SetInitialData(_presenterStartParams, _skuTextData, _playModel.IsPromo && _playModel.InitTiles.Sum(x => x.Value.Length) > 0
						                              ? (Action)PromoAction
						                              : null);
					_roarPresenter.InitFreemiumRoundTiles(_playModel.InitTiles, _playModel.JackpotValue);
					_tooltipPresenter.SetInitTooltipData(_playModel.InitTiles, _tooltipData);
					break;
			}
		}

		/// <summary>
		/// Promo callback given to the game presenter; it does nothing once the controller is no
		/// longer alive.
		/// </summary>
		private void PromoAction()
		{
			if (!IsControllerAlive)
			{
				return;
			}

			_roarPresenter.PlayPromoRoarOnStart();
			_roarPresenter.TriggerPromoMessage();
		}

		/// <summary>
		/// Clears the current dictionaries, then points both fields at the dictionaries returned by
		/// the parse command.
		/// </summary>
		private async Task ParseSkuTextForTooltip(SphereModel[] sphereModel)
		{
			_tooltipData.Clear();
			_skuTextData.Clear();

			var skuInfo = await _commandFactory.Get<SilverLionTapGameParseSkuInfoCommand>().Execute(sphereModel);
			_tooltipData = skuInfo.TooltipText;
			_skuTextData = skuInfo.SkuIconText;
		}

		/// <summary>
		/// Both bundles are requested without awaiting, so the premium round and the confirmation
		/// popup may already be cached later. Handlers are attached only while the game popup is
		/// shown, and the method returns when that popup closes. The returned token only feeds the
		/// final Then in OnStart.
		/// </summary>
		private async Task<CancellationToken> RunGameFlow()
		{
			LogPlayData();

			PreloadAdditionalAssets();
			SubscribeToEvents();

			await this.ShowPopup<Unit>(_gameView, ViewContext, null, StopToken);

			UnsubscribeEvents();

			return CancellationToken.None;
		}

		private void LogPlayData()
		{
			Log.Info($"Taps queue length: {_playModel.Rewards.Count}" +
			         $"\nGame time: {_playModel.GameTime}" +
			         $"\nInner circle time: {_playModel.ExtraTime}" +
			         $"\nJackpot value: {_playModel.JackpotValue}" +
			         $"\nInit tiles count: {_playModel.InitTiles?.Values.Sum(x => x.Length)}");
		}

		private void LogFinishData(int taps)
		{
			Log.Info($"Total coins win: {_finishModel.TotalCoinsWinValue}" +
			         $"\nTotal gems win: {_finishModel.TotalGemsWinValue}" +
			         $"\nTotal jp win: {_finishModel.TotalJackpotWinValue}" +
			         $"\nCap data: {_finishModel.FinalPopupType}" +
			         $"\nFree premium round: {_finishModel.IsPremiumRoundOnUs}" +
			         $"\nTaps count: {taps}");
		}

		/// <summary>
		/// Called by the game presenter once per tap. Each call dequeues one queue entry and routes
		/// each reward in it: ROAR rewards go to the roar presenter and all others go to the game
		/// presenter. A null or empty queue triggers ProcessMaxCap instead.
		/// </summary>
		private void ProcessTapInfo()
		{
			if (_playModel.Rewards.IsNullOrEmpty())
			{
				_gamePresenter.ProcessMaxCap();

				Log.Log(XLog.LogLevel.Info, "Tap queue is empty");
				return;
			}

			var rewards = _playModel.Rewards.Dequeue().RewardModels;
			foreach (var reward in rewards)
			{
				if (reward.Type == RoarRewardType)
				{
					_roarPresenter.PlayRoarWin(reward.RoarWinData);
					continue;
				}

				_gamePresenter.ProcessRegularWin(reward);
			}
		}

		private void PreloadAdditionalAssets()
		{
			if (!_remoteAssetsHandler.IsAssetsAvailable("silver_lion_game_2_0_premium"))
			{
				_remoteAssetsHandler.RequestResources("silver_lion_game_2_0_premium");
			}

			if (!_remoteAssetsHandler.IsAssetsAvailable("silver_lion_are_you_sure_popup"))
			{
				_remoteAssetsHandler.RequestResources("silver_lion_are_you_sure_popup");
			}
		}

		private void SubscribeToEvents()
		{
			_gamePresenter.OnRoundFinished += OnRoundFinished;
			_gamePresenter.OnCoinsReceive += OnShowCoinsAnimation;
			_gamePresenter.OnShowInfoPopupClicked += OnShowInfoPopup;
			_gamePresenter.OnReadyForTutorialPopup += OnReadyForTutorialPopup;
		}

		/// <summary>
		/// If the tutorial is available, it is advanced and the tutorial list is refreshed before
		/// the info popup opens. The tap button is enabled afterwards either way, unless the
		/// controller died during the awaits.
		/// </summary>
		private async void OnReadyForTutorialPopup()
		{
			if (_tutorialService.HasAvailable(SilverLionTapGameTutorialType))
			{
				await _tutorialService.Proceed(SilverLionTapGameTutorialType);
				if (!IsControllerAlive)
				{
					return;
				}

				await _tutorialService.RetrieveTutorials();
				if (!IsControllerAlive)
				{
					return;
				}

				// Not awaited because OnShowInfoPopup is async void, so the tap button is enabled
				// while the popup may still be opening.
				OnShowInfoPopup();
			}

			_gamePresenter.EnableTapButton();
		}

		/// <summary>
		/// Opens the info popup in a child view context. A popup created after the controller has
		/// stopped is disposed instead of shown.
		/// </summary>
		private async void OnShowInfoPopup()
		{
			var popup = await UIFactory.CreateAndInitializeAsync<SilverLionTapGameInfoPopup>(StopToken);
			if (!IsControllerAlive || popup == null)
			{
				popup.DisposeIfNotNull();
				return;
			}

			await this.ShowPopup<Unit>(popup, ViewContext.CreateChild(), SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.DefaultShowingBehavior(), StopToken);
		}

		/// <summary>
		/// Reports the tap count with PREMIUM once any round has been counted, and FREEMIUM
		/// otherwise. An empty finish model shows the error popup and ends the session.
		/// </summary>
		private async void OnRoundFinished(int tapsCount)
		{
			var roundType = _roundsFinished > 0 ? PremiumType : FreemiumType;
			_finishModel = await _gameService.FinishGame(_startFlowData.Guid, tapsCount, roundType);
			if (!IsControllerAlive || _finishModel == SilverLionTapGameFinishModel.Empty)
			{
				await _commandFactory.Get<SilverLionShowErrorPopupCommand>().Execute(ViewContext, StopToken, true);
				Complete(Unit.Nothing);
				return;
			}

			LogFinishData(tapsCount);
			ShowRoundResults();
		}

		/// <summary>
		/// A positive jackpot total selects the jackpot variant of the finish animations; otherwise
		/// the plain finish animations play.
		/// </summary>
		private void ShowRoundResults()
		{
			_gamePresenter.SetNameToCongratulationPopup(_socialNetworkProfileProvider.FirstName);
			if (_finishModel.TotalJackpotWinValue > 0)
			{
				_gamePresenter.ShowFinishWithJackpotAnimations(_finishModel);
				return;
			}

			_gamePresenter.ShowFinishAnimations(_finishModel);
		}

		private void UnsubscribeEvents()
		{
			// Null check needed because OnStop can run before CreatePresenter has assigned the
			// presenter. The method also runs twice in a normal session: after the popup closes
			// and again in OnStop.
			if (_gamePresenter != null)
			{
				_gamePresenter.OnRoundFinished -= OnRoundFinished;
				_gamePresenter.OnCoinsReceive -= OnShowCoinsAnimation;
				_gamePresenter.OnShowInfoPopupClicked -= OnShowInfoPopup;
				_gamePresenter.OnReadyForTutorialPopup -= OnReadyForTutorialPopup;
			}
		}

		protected override void OnStop()
		{
			UnsubscribeEvents();
		}

		protected override void OnDispose()
		{
		}

		/// <summary>
		/// Traced for a freemium start: the first call animates coins, finds the counter at 0, sets
		/// it to 1 and starts the premium flow; the next call finds it above 0, closes the view and
		/// completes. For a transition start, the first call sees 1 and goes straight to the
		/// premium flow without animating, and the counter becomes 2.
		/// </summary>
		private async void OnShowCoinsAnimation(ContainerNode containerNode, double delta, double gemsDelta)
		{
			if (_startFlowData.RoundType == SilverLionTapGameRoundType.TRANSITION && _roundsFinished == 1)
			{
				_roundsFinished++;
				StartPremiumRoundFlow();
				return;
			}

			// Only the coin delta is animated; the gems value in the animation parameters is
			// always 0, and gems are handled through the balance refresh below.
			await ShowCoinsAnimation(containerNode, delta);
			if (!IsControllerAlive)
			{
				return;
			}

			if (gemsDelta > 0)
			{
				await _balanceService.RefreshBalance(BalanceUpdateType.BuyButton);
			}

			if (!IsControllerAlive)
			{
				return;
			}

			// Any counted round means this was the last animation of the session, so active
			// boosters are requested again before completing.
			if (_roundsFinished > 0)
			{
				_gamePresenter.CloseView();
				_boostersService.GetActiveBoosters(true);
				Complete(Unit.Nothing);
				return;
			}

			_roundsFinished++;
			StartPremiumRoundFlow();
		}

		/// <summary>
		/// Loads the premium bundle and builds icons and text for the premium preview spheres from
		/// the finish model. It then runs the buy controller with the roar presenter. Only on a
		/// true result does it start a PREMIUM play and rebuild icons and text for that play's
		/// spheres. Every failure point completes the session.
		/// </summary>
		private async Task StartPremiumRoundFlow()
		{
			Log.Log(XLog.LogLevel.Info, "Request assets for tag: silver_lion_game_2_0_premium");
			var assetsReady = await _commandFactory.Get<SilverLionLoadAssetsCommand>().Execute("silver_lion_game_2_0_premium", StopToken, 30);
			if (!IsControllerAlive || !assetsReady)
			{
				Log.Warn("Premium round assets weren't loaded");
				_gamePresenter.CloseView();
				Complete(Unit.Nothing);
				return;
			}

			var isAssetsCreated = await PrepareSkuIconsToSpheres(_finishModel.PremiumRoundInfoModel.SphereModel);
			if (!IsControllerAlive || !isAssetsCreated)
			{
				Complete(Unit.Nothing);
				return;
			}

			await ParseSkuTextForTooltip(_finishModel.PremiumRoundInfoModel.SphereModel);
			if (!IsControllerAlive)
			{
				Complete(Unit.Nothing);
				return;
			}

			var result = await _controllerRunner.Run<SilverLionTapGameBuyPremiumController, SilverLionTapGameRoarPresenter, bool>(this,
			                _roarPresenter, controller =>
			                {
				                controller.InitParameters(_startFlowData.Guid, _finishModel.PremiumRoundInfoModel,
				                                          _finishModel.IsPremiumRoundOnUs, _startFlowData.RoundType == SilverLionTapGameRoundType.TRANSITION);
				                // Runs inside the buy controller's init callback, handing the
				                // preview icons and texts to the game presenter before that
				                // controller starts.
				                _gamePresenter.SetTransitionData(_additionalSku, _skuTextData, _tooltipData);
			                }, null, ViewContext.CreateChild(), StopToken);

			if (!IsControllerAlive || !result)
			{
				Complete(Unit.Nothing);
				return;
			}

			_playModel = await _gameService.PlayGame(_startFlowData.Guid, PremiumType);
			if (_playModel == SilverLionTapGamePlayModel.Empty || !IsControllerAlive)
			{
				await _commandFactory.Get<SilverLionShowErrorPopupCommand>().Execute(ViewContext, StopToken, true);
				Complete(Unit.Nothing);
				return;
			}

			isAssetsCreated = await PrepareSkuIconsToSpheres(_playModel.SphereModel);
			if (!IsControllerAlive || !isAssetsCreated)
			{
				await _commandFactory.Get<SilverLionShowErrorPopupCommand>().Execute(ViewContext, StopToken, true);
				Complete(Unit.Nothing);
				return;
			}

			await ParseSkuTextForTooltip(_playModel.SphereModel);
			if (!IsControllerAlive)
			{
				await _commandFactory.Get<SilverLionShowErrorPopupCommand>().Execute(ViewContext, StopToken, true);
				Complete(Unit.Nothing);
				return;
			}

			LogPlayData();

			_tooltipPresenter.SetInitTooltipData(_playModel.InitTiles, _tooltipData);
			// Extra time comes from the finish model's premium info rather than from the new play
			// model; the premium flag is fixed to true and no promo callback is passed.
			_gamePresenter.SetInitialData(new SilverLionStartRoundParams(_playModel.GameTime, _finishModel.PremiumRoundInfoModel.ExtraTime,
			                                                             _playModel.Rewards.Count / 2, ProcessTapInfo, _additionalSku, true,
			                                                             _playModel.PromoExtraTime), _skuTextData, null);
		}

		/// <summary>
		/// Plays the fixed coin-fly animation from the given container for the coin delta, with
		/// zero gems.
		/// </summary>
		private Task ShowCoinsAnimation(ContainerNode containerNode, double delta)
		{
			return _commandFactory.Get<IShowCoinsFlyFixedAnimationCommand>().Execute(new CoinsFlyFixedAnimationParameters(containerNode, delta, 0d));
		}
	}
}
