/*
 * Runs one pachinko game session as a controller. On start it shows a loading overlay while assets
 * are prepared, may show a heat tutorial popup, sets the game view up for regular or deluxe mode,
 * and then shows the main popup. When that popup raises Opened, a handler runs a fixed sequence of
 * child-controller steps through RunTasks. Any step can cancel a shared token, which skips the
 * steps after it, and the controller completes once the sequence ends. SetBoardId must be called
 * before initialization, and OnStop cancels the flow and detaches the handlers.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Pachinko.Analytics;
using BRITEVEX.Pachinko.Command.Startup;
using BRITEVEX.Pachinko.DataStorage;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.View;
using BRITEVEX.Pachinko.View.Popups;
using XLog;

namespace BRITEVEX.Pachinko.Controller
{
	public class PachinkoGameController : ControllerWithResultBase<Unit>
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("PachinkoGameController");

		private readonly IOverlayFactory _overlayFactory;
		private readonly ICommandFactory _commandFactory;
		private readonly PachinkoEventStreamService _eventStreamService;
		private readonly ControllerFactory _controllerFactory;
		private readonly Game _game;
		/// <summary>
		/// Shared by every flow step. A failed or declined step cancels it, RunTasks then skips the
		/// later steps, and OnStop cancels it too.
		/// </summary>
		private readonly CancellationTokenSource _gameFlowCancellationTokenSource;

		private string _boardId;
		private PachinkoDataStorage _dataStorage;
		private PachinkoViews _pachinkoViews;
		private IViewContext _childViewContext;

		public PachinkoGameController(
			IOverlayFactory overlayFactory,
			ICommandFactory commandFactory,
			PachinkoEventStreamService eventStreamService,
			ControllerFactory controllerFactory,
			Game game)
		{
			_overlayFactory = overlayFactory;
			_commandFactory = commandFactory;
			_eventStreamService = eventStreamService;
			_controllerFactory = controllerFactory;
			_game = game;
			_gameFlowCancellationTokenSource = new CancellationTokenSource();
		}

		/// <summary>
		/// Must be called before OnInitialize, which passes this id into the new data storage.
		/// </summary>
		public void SetBoardId(string boardId)
		{
			_boardId = boardId;
		}

		protected override void OnInitialize()
		{
			_dataStorage = new PachinkoDataStorage(_boardId);
		}

		protected override async void OnStart()
		{
			await _game.GameThreadEnvironment.To();

			// The overlay is disposed in the finally block, so it is hidden whether preparation
			// succeeds, returns null or throws.
			var indicatorDisposable = _overlayFactory.Show(ViewContext);

			try
			{
				var stopToken = StopToken;
				// A stop during asset preparation records a start failure with reason
				// CreationFlowStopped. The registration is disposed right after preparation, so
				// later stops report nothing.
				using (stopToken.Register(() =>
				{
					_eventStreamService.TrackGameStartFail(GameStartFailReason.CreationFlowStopped, _dataStorage.GameModel.GameId);
				}))
				{
					_pachinkoViews = await _commandFactory.Get<PachinkoPrepareAssetsCommand>().Execute(StopToken, _dataStorage);
				}
				// A null result or a controller that is no longer alive ends the controller with
				// Unit.Nothing without showing the game.
				if (_pachinkoViews == null || !IsControllerAlive)
				{
					Log.Info($"Pachinko views weren't prepared. IsControllerAlive {IsControllerAlive}");
					Complete(Unit.Nothing);
					return;
				}
			}
			finally
			{
				indicatorDisposable?.Dispose();
			}

			// The popups and child controllers of the game flow use this context, which is tied to
			// the stop token. OnStop disposes it.
			_childViewContext = ViewContext.CreateChild(StopToken);

			// The tutorial is shown only when the prepared views include it, and the game
			// continues only if the controller is still alive afterwards.
			if (_pachinkoViews.HeatTutorialPopup != null)
			{
				await this.ShowPopup(_pachinkoViews.HeatTutorialPopup, null, null, StopToken);
				if (!IsControllerAlive)
				{
					Log.Info("Heat tutorial was not shown.");
					Complete(Unit.Nothing);
					return;
				}
			}

			// The flow is chosen here but starts only when the main popup fires Opened. Each
			// handler unsubscribes itself, so it runs once.
			if (_dataStorage.GameModel.GameMode == PachinkoGameMode.Regular)
			{
				_pachinkoViews.Popup.Opened += StartRegularFlow;
			}
			else
			{
				// For non-regular modes, board type pachinko-classic uses ChangeToDeluxe and any
				// other board type uses ChangeToHeatDeluxe.
				if (_dataStorage.GameModel.BoardType == "pachinko-classic")
				{
					_pachinkoViews.GameView.ChangeToDeluxe();
				}
				else
				{
					_pachinkoViews.GameView.ChangeToHeatDeluxe();
				}
				_pachinkoViews.Popup.Opened += StartDeluxeFlow;
			}

			// HasDiff selects the intro presentation, which PachinkoIntroController later
			// finishes. Without a diff the board is shown directly.
			if (_dataStorage.GameModel.HasDiff)
			{
				_pachinkoViews.GameView.ShowPachinkoIntro();
			}
			else
			{
				_pachinkoViews.GameView.ShowPachinko();
			}

			await this.ShowPopup(_pachinkoViews.Popup, showingBehavior: SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior());
		}

		/// <summary>
		/// The deluxe mode plays only the premium round: ball drops, then the premium result. It
		/// completes whether or not the sequence was cut short.
		/// </summary>
		private async void StartDeluxeFlow()
		{
			_eventStreamService.TrackGameStartSuccess(_dataStorage.GameModel.GameId);
			_pachinkoViews.Popup.Opened -= StartDeluxeFlow;
			await RunTasks(new Func<Task>[]
			{
				StartDropBallFlow,
				ShowPremiumGameResult
			}, _gameFlowCancellationTokenSource.Token);
			Complete(Unit.Nothing);
		}

		/// <summary>
		/// A normal round and its result come first, followed by the premium purchase offer. If the
		/// purchase is bought, the config is reloaded, the views are refreshed and a premium round
		/// runs. A step that cancels the shared token skips everything after it.
		/// </summary>
		private async void StartRegularFlow()
		{
			_eventStreamService.TrackGameStartSuccess(_dataStorage.GameModel.GameId);
			_pachinkoViews.Popup.Opened -= StartRegularFlow;
			// When the model has a diff, this starts the intro controller so it runs alongside the
			// first round.
			AddIntroController();
			await RunTasks(new Func<Task>[]
			{
				StartDropBallFlow,
				ShowGameResult,
				StartPachinkoPremiumPurchase,
				UpdateGameConfigCommand,
				UpdateViewsData,
				StartDropBallFlow,
				ShowPremiumGameResult
			}, _gameFlowCancellationTokenSource.Token);
			Complete(Unit.Nothing);
		}

		/// <summary>
		/// The token is checked only between steps, so a cancel inside a step lets that step finish
		/// but skips all later ones. For example, if StartPachinkoPremiumPurchase cancels, then
		/// UpdateGameConfigCommand and every step after it never run.
		/// </summary>
		private async Task RunTasks(Func<Task>[] tasks, CancellationToken token)
		{
			foreach (var task in tasks)
			{
				if (token.IsCancellationRequested)
				{
					return;
				}

				await task();
			}
		}

		private void AddIntroController()
		{
			if (!_dataStorage.GameModel.HasDiff)
			{
				return;
			}
			var introController = _controllerFactory.CreateEx<PachinkoIntroController>(null)
				.WithContext(_childViewContext)
				.Set<PachinkoIntroController>(c => c.SetupPachinkoData(_pachinkoViews, _dataStorage))
				.Build();
			AddController(introController);
		}

		private async Task StartDropBallFlow()
		{
			var isCompleted = (await this.CreateAndAddController<PachinkoBallDropsController, Unit>(_controllerFactory, _overlayFactory, controller => controller.SetupPachinkoData(_pachinkoViews, _dataStorage), null, _childViewContext))
				.IsCompleted;
			// A ball-drop controller that did not complete cancels the flow, so no result or later
			// step runs.
			if (!isCompleted)
			{
				_gameFlowCancellationTokenSource.Cancel();
			}
		}

		/// <summary>
		/// Cancelling makes RunTasks stop at its next check. Both handlers are removed because at
		/// most one was subscribed and it may not have fired yet, and removing an unsubscribed
		/// handler does nothing.
		/// </summary>
		protected override void OnStop()
		{
			_childViewContext.DisposeIfNotNull();
			_gameFlowCancellationTokenSource.Cancel();
			if (_pachinkoViews?.Popup != null)
			{
				_pachinkoViews.Popup.Opened -= StartRegularFlow;
				_pachinkoViews.Popup.Opened -= StartDeluxeFlow;
			}
		}

		private async Task ShowGameResult()
		{
			// Board type pachinko-classic maps to BonusTypeId.Pachinko, and every other board type
			// maps to Pach2.
			var bonusType = _dataStorage.GameModel.BoardType == "pachinko-classic" ? BonusTypeId.Pachinko : BonusTypeId.Pach2;
			await this.CreateAndAddController<PachinkoShowGameResultController, PachinkoShowGameResultControllerParams, Unit>(
				_controllerFactory,
				_overlayFactory,
				new PachinkoShowGameResultControllerParams(
					_dataStorage.GameModel,
					bonusType,
					CreateGameResult,
					_pachinkoViews.GameView),
				null,
				null,
				_childViewContext);
		}

		/// <summary>
		/// This popup factory is handed to the result controller. It casts the given UI factory, so
		/// a factory of another type throws InvalidCastException.
		/// </summary>
		private static async Task<PachinkoGameResultPopupBase> CreateGameResult(IUIFactory uiFactory, CancellationToken cancellationToken)
		{
			return await ((ISlotomaniaUIFactoryBase)uiFactory).CreateAndInitializeAsync<PachinkoGameResultPopup>(cancellationToken);
		}

		private async Task StartPachinkoPremiumPurchase()
		{
			var purchased = await this.CreateAndAddController<PachinkoStartDeluxeController, bool>(_controllerFactory, _overlayFactory, controller => controller.SetupPachinkoData(_pachinkoViews, _dataStorage.GameModel.BoardType, _dataStorage.BoardId), null, _childViewContext);
			// The flow continues only if the child completed and returned true, so both a stop and
			// a declined purchase end it before the premium round.
			if (!purchased.IsCompleted || !purchased.Result)
			{
				_gameFlowCancellationTokenSource.Cancel();
			}
		}

		private async Task UpdateGameConfigCommand()
		{
			// Reloads remote data into the storage under the controller's StopToken. A false
			// result cancels the remaining steps.
			var success = await _commandFactory.Get<PachinkoInitRemoteDataCommand>().Execute(StopToken, _dataStorage);
			if (!success)
			{
				_gameFlowCancellationTokenSource.Cancel();
			}
		}

		private async Task UpdateViewsData()
		{
			// Rebuilds the views from the updated storage, then shows the reward pins and hides
			// the deluxe preview before the second ball-drop round.
			await _commandFactory.Get<PachinkoSetupConfigCommand>().Execute(_dataStorage, _pachinkoViews, true, false);
			_pachinkoViews.RewardPinsPresenter.ShowPins();
			_pachinkoViews.GameView.HideDeluxePreview();
		}

		private async Task ShowPremiumGameResult()
		{
			// Uses the same board-type split as ShowGameResult but maps to the deluxe bonus types.
			var bonusType = _dataStorage.GameModel.BoardType == "pachinko-classic" ? BonusTypeId.PachinkoDeluxe : BonusTypeId.Pach2Deluxe;
			await this.CreateAndAddController<PachinkoShowGameResultController, PachinkoShowGameResultControllerParams, Unit>(
				_controllerFactory,
				_overlayFactory,
				new PachinkoShowGameResultControllerParams(
					_dataStorage.GameModel,
					bonusType,
					CreateDeluxeGameResult,
					_pachinkoViews.GameView),
				null,
				null,
				_childViewContext);
		}

		private static async Task<PachinkoGameResultPopupBase> CreateDeluxeGameResult(IUIFactory uiFactory, CancellationToken cancellationToken)
		{
			return await ((ISlotomaniaUIFactoryBase)uiFactory).CreateAndInitializeAsync<PachinkoDeluxeGameResultPopup>(cancellationToken);
		}

		/// <summary>
		/// The storage is created in OnInitialize and released only here.
		/// </summary>
		protected override void OnDispose()
		{
			_dataStorage.DisposeIfNotNull();
		}
	}
}
