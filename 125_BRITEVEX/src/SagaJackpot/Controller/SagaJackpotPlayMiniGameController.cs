/*
 * Runs one saga-jackpot wheel mini-game popup. Before showing, it fetches the mini-game info for
 * the configured id, validates it, fills the wheel and applies asset customization. A play-button
 * click asks the service to play a round, then chains rotation preparation, the spin animation, a
 * prize or jackpot popup run as a child controller, and an optional pachinko round, and finishes
 * the controller with Success or Error. The info model stored during PrepareData and the result
 * model from the play call are kept in fields and read by the later steps, so the play chain
 * depends on PrepareData having stored valid info first.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommunalJackpot.API.Enum;
using BRITEVEX.CommunalJackpot.API.Model;
using BRITEVEX.CommunalJackpot.API.Service;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Pachinko.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SagaJackpot.Command;
using BRITEVEX.SagaJackpot.Enum;
using BRITEVEX.SagaJackpot.PrizePools;
using BRITEVEX.SagaJackpot.View.Interface;
using BRITEVEX.SagaJackpot.View.Popup;
using BRITEVEX.SagaJackpot.View.Presenter;
using XLog;

namespace BRITEVEX.SagaJackpot.Controller
{
	public class SagaJackpotPlayMiniGameController :
		SagaJackpotPopupControllerBase<SagaJackpotWheelMiniGamePresenter, SagaJackpotWheelMiniGamePopup,
			ISagaJackpotWheelMiniGamePopup>
	{
		private readonly Logger _log = LogManager.Default.GetLogger(nameof(SagaJackpotPlayMiniGameController));
		private readonly SagaJackpotPlayMiniGameControllerParameters _controllerParameters;
		private readonly ICommunalJackpotService _communalJackpotService;
		private readonly IControllerRunner _controllerRunner;
		private readonly ICommandFactory _commandFactory;
		private readonly IBalanceProvider _balanceProvider;
		private readonly IPrizePoolRepository _prizePoolRepository;
		private readonly GenericCommandProxy _commandProxy;
		/// <summary>
		/// Set by IsModelValid during PrepareData and read by the wheel, rotation and popup steps.
		/// </summary>
		private CommunalJackpotMiniGameInfoModel _miniGameModel;
		/// <summary>
		/// Set by IsPlayModelValid from the play call, and null until the first round's response
		/// arrives.
		/// </summary>
		private CommunalJackpotMiniGameResultModel _playMiniGameModel;

		public SagaJackpotPlayMiniGameController(SagaJackpotPlayMiniGameControllerParameters controllerParameters,
			ICommunalJackpotService communalJackpotService,
			IPresenterFactory presenterFactory,
			IRemoteAssetsHandler assetsHandler,
			IControllerRunner controllerRunner,
			ICommandFactory commandFactory,
			IBalanceProvider balanceProvider,
			IPrizePoolRepository prizePoolRepository,
			GenericCommandProxy commandProxy)
			: base(presenterFactory, assetsHandler)
		{
			_controllerParameters = controllerParameters;
			_communalJackpotService = communalJackpotService;
			_controllerRunner = controllerRunner;
			_commandFactory = commandFactory;
			_balanceProvider = balanceProvider;
			_prizePoolRepository = prizePoolRepository;
			_commandProxy = commandProxy;
		}

		protected override Logger Log => _log;
		protected override string AssetsTag => "saga_jackpot_minigame";

		/// <summary>
		/// A false result stops setup; it happens when the fetched model is Empty or fails the saga
		/// validator, and that case is logged as an error.
		/// </summary>
		protected override Task<bool> PrepareData()
		{
			return Observable.FromAsync(GetMiniGameInfo)
				.Then(IsModelValid, StopToken);
		}

		private Task<CommunalJackpotMiniGameInfoModel> GetMiniGameInfo()
		{
			return _communalJackpotService.GetMiniGameInfo(_controllerParameters.MiniGameId);
		}

		private Task<bool> IsModelValid(CommunalJackpotMiniGameInfoModel model)
		{
			_miniGameModel = model;
			bool isModelValid = _miniGameModel != CommunalJackpotMiniGameInfoModel.Empty && SagaJackpotValidator.IsModelValidForSagaJackpot(_miniGameModel);
			if (!isModelValid)
			{
				Log.Error(LogCategory.Feature, $"SagaJackpot: Received {nameof(CommunalJackpotMiniGameInfoModel)} is not acceptable for SagaJackpot", null);
			}
			return Task.FromResult(isModelValid);
		}

		/// <summary>
		/// SetPresenterData runs first so the wheel data and click handler are in place before the
		/// customization command works on the same view.
		/// </summary>
		protected override Task<bool> TrySetData()
		{
			SetPresenterData();
			return CustomizeWheel();
		}

		protected override void SetPresenterData()
		{
			Presenter.SetDataOnWheel(_miniGameModel);
			// OnDispose removes this handler only when a presenter was created.
			Presenter.View.PlayButtonClicked += PopupOnPlayButtonClicked;
		}

		private Task<bool> CustomizeWheel()
		{
			return _commandFactory.Get<SagaJackpotCustomizeWheelCommand>().Execute(_miniGameModel.AssetId, Presenter.View, StopToken);
		}

		private void PopupOnPlayButtonClicked()
		{
			PlayWheelGame();
		}

		private void PlayWheelGame()
		{
			// Each ThenIf runs its step only when the previous result passes its check, with false
			// supplied as the fallback, and the final bool goes to ProcessPlayResult.
			Observable.FromAsync(PlayMiniGame)
				.ThenIf(IsPlayModelValid, PrepareRotationAnimation, false, StopToken)
				.ThenIf(animationPrepared => animationPrepared, StartRotationAnimation, false, StopToken)
				.ThenIf(animationsPlayed => animationsPlayed, ShowPrizePopup, false, StopToken)
				.ThenIf(popupWasShown => popupWasShown, HandleAdditionalPrizes, false, StopToken)
				.Then(ProcessPlayResult, StopToken);
		}

		private void ProcessPlayResult(bool isSuccess)
		{
			if (isSuccess)
			{
				Complete(SagaJackpotViewResult.Success);
			}
			else
			{
				Complete(SagaJackpotViewResult.Error);
			}
		}

		/// <summary>
		/// Always returns true, so the round ends as Success even without a pachinko reward; sound
		/// is muted first. A non-empty reward string is sent with this controller and its stop
		/// token as the "PlayPachinko" command on "PachinkoTopic", and that call is awaited.
		/// </summary>
		private async Task<bool> HandleAdditionalPrizes()
		{
			Presenter.TurnOffSound();
		
			string ballinkoReward = _playMiniGameModel.GetBallinkoReward;
			if (!string.IsNullOrEmpty(ballinkoReward))
			{
				PlayPachinkoParams ballinkoParams = new PlayPachinkoParams(this,
					StopToken,
					ballinkoReward);
				await _commandProxy.Execute<PlayPachinkoParams>("PachinkoTopic",
					"PlayPachinko", ballinkoParams);
			}
			
			return true;
		}
		
		/// <summary>
		/// Passes the result circles together with the info circles to the presenter; this step
		/// cannot fail and always returns true.
		/// </summary>
		private Task<bool> PrepareRotationAnimation()
		{
			Presenter.PrepareRotations(_playMiniGameModel.Circles, _miniGameModel.Circles);
			return Task.FromResult(true);
		}

		/// <summary>
		/// Chooses the wedge type shown on landing: None when no circle has Win set, a fixed
		/// position of the info model for a jackpot win, otherwise the winning circle's own wedge.
		/// If several circles are flagged, the first one counts.
		/// </summary>
		private Task<bool> StartRotationAnimation()
		{
			var wedgeType = CommunalJackpotWedgeType.None;
			var winCircleModel = _playMiniGameModel.Circles.FirstOrDefault(c => c.Win);
			if (winCircleModel != null)
			{
				wedgeType = _miniGameModel.IsJackpotWin(winCircleModel) ? _miniGameModel.GetWedgeType(3, 0) : _miniGameModel.GetWedgeType(winCircleModel.CircleId, winCircleModel.WedgeId);
			}
			return Presenter.StartRotations(_playMiniGameModel.Circles, wedgeType);
		}

		private Task<CommunalJackpotMiniGameResultModel> PlayMiniGame()
		{
			return _communalJackpotService.PlayMiniGame(_controllerParameters.MiniGameId);
		}

		/// <summary>
		/// The model is stored even when invalid; a null or Empty model logs an error and completes
		/// the controller with Error at once.
		/// </summary>
		private bool IsPlayModelValid(CommunalJackpotMiniGameResultModel model)
		{
			var isModelValid = model != null && model != CommunalJackpotMiniGameResultModel.Empty;
			if (!isModelValid)
			{
				Log.Error(LogCategory.Feature, $"SagaJackpot: Received {nameof(CommunalJackpotMiniGameInfoModel)} is not acceptable for SagaJackpot", null);
				Complete(SagaJackpotViewResult.Error);
			}
			_playMiniGameModel = model;
			return isModelValid;
		}

		/// <summary>
		/// Returns false, so the round ends as Error, when no circle won or when a jackpot win has
		/// no reward. The balance is raised before any popup. For a jackpot, the first prize pool
		/// goes to the repository and the popup shows the first reward's amount.
		/// </summary>
		private async Task<bool> ShowPrizePopup()
		{
			var winCircleModel = _playMiniGameModel.Circles.FirstOrDefault(c => c.Win);
			if (winCircleModel != null)
			{
				UpdateBalance();
			
				var wedgeType = _miniGameModel.GetWedgeType(winCircleModel.CircleId, winCircleModel.WedgeId);
				if (_miniGameModel.IsJackpotWin(winCircleModel))
				{
					HandlePrizePoolsUpdates();
					
					var jackpotReward = _playMiniGameModel.Rewards.FirstOrDefault();
					if (jackpotReward == null)
					{
						Log.Error(LogCategory.Feature, "SagaJackpot: Failed to handle jackpot reward", null);
						return false;
					}
					await ShowWinJackpotPopup(jackpotReward, wedgeType);
					return true;
				}
				await ShowPrizePopup(winCircleModel, wedgeType);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Runs the win-jackpot controller as a child of this one, in a child view context tied to
		/// StopToken, and completes with that controller's result.
		/// </summary>
		private Task<SagaJackpotViewResult> ShowWinJackpotPopup(CommunalJackpotRewardResultModel reward, CommunalJackpotWedgeType wedgeType)
		{
			return _controllerRunner.Run<SagaJackpotWinJackpotController, SagaJackpotViewResult>(
				this, 
				c =>
				{
					c.WithData(reward.Amount, wedgeType);
				}, viewContext: ViewContext.CreateChild(StopToken)
			);
		}

		private Task<SagaJackpotViewResult> ShowPrizePopup(CommunalJackpotWinCircleModel winCircleModel, CommunalJackpotWedgeType wedgeType)
		{
			// The image key comes from the winning position, for example circle 2 and wedge 5 give
			// popupImage_2_5, and the prize popup customizes that key.
			string assetKey = $"popupImage_{winCircleModel.CircleId}_{winCircleModel.WedgeId}";
			return _controllerRunner.Run<SagaJackpotPrizeWinPopupController, SagaJackpotViewResult>(
				this, 
				c =>
				{
					c.WithData(_playMiniGameModel, _miniGameModel.AssetId, assetKey, wedgeType);
				}, viewContext: ViewContext.CreateChild(StopToken)
			);
		}

		/// <summary>
		/// Only the first prize pool in the result is written, and a result with no pools writes
		/// nothing.
		/// </summary>
		private void HandlePrizePoolsUpdates()
		{
			CommunalJackpotPrizePoolModel prizePoolModel = _playMiniGameModel.PrizePools.FirstOrDefault();
			if (prizePoolModel != null)
			{
				_prizePoolRepository.UpdateSinglePoolValue(prizePoolModel);
			}
		}
		
		/// <summary>
		/// Adds the result's coin amount to the local balance; it is called only after some circle
		/// won.
		/// </summary>
		private void UpdateBalance()
		{
			_balanceProvider.Balance.IncreaseBalance(_playMiniGameModel.GetCoinsAmount);
		}

		protected override void OnDispose()
		{
			if (IsPresenterCreated)
			{
				Presenter.View.PlayButtonClicked -= PopupOnPlayButtonClicked;
			}
			base.OnDispose();
		}
	}
}
