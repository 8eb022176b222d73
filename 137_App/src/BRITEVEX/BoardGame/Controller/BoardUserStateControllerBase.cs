using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BoardGame.API;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.Command.Interface;
using BRITEVEX.BoardGame.Model.Enum;
using BRITEVEX.BoardGame.Service;
using BRITEVEX.BoardGame.Settings;
using BRITEVEX.BoardGame.Utils;
using BRITEVEX.BoardGame.View;
using BRITEVEX.BoardGame.View.Interface;
using BRITEVEX.EventBusExtensions.Commands;
using XLog;

namespace BRITEVEX.BoardGame.Controller
{
	/// <summary>
	/// Keeps a board's user-state view (a machine's side panel) up to date: the moves left and the goal's progress as the
	/// server pushes them, and the time left until the board expires, when the game-over popup is shown and the
	/// controller completes. A tap on the view opens the board; moves received show their popup, which can open the
	/// board too. The board, its map and the finished map follow each other as their results say.
	/// </summary>
	public abstract class BoardUserStateControllerBase : UIControllerWithResultBase<Unit>
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BoardUserStateControllerBase));

		private readonly IUserStateView _userStateView;
		private readonly IBoardProgressNotifyService _progressNotifyService;
		private readonly IBoardMovesReceivedNotifyService _movesReceivedNotifyService;
		private readonly Game _game;
		private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
		private Countdown _countdown;
		private bool _isBoardFlowRunning;
		private bool _skipPopups;

		protected readonly IBoardService BoardService;
		protected readonly BoardSettings BoardSettings;
		protected readonly IControllerFactory ControllerFactory;
		protected readonly GenericCommandProxy CommandProxy;

		protected BoardUserStateControllerBase(
			IUIFactory uiFactory,
			IOverlayFactory overlayFactory,
			IUserStateView userStateView,
			IBoardProgressNotifyService progressNotifyService,
			IBoardMovesReceivedNotifyService movesReceivedNotifyService,
			Game game,
			GenericCommandProxy commandProxy,
			InGameProgressUpdateSynchronizer synchronizer,
			IBoardService boardService,
			BoardSettings boardSettings,
			IControllerFactory controllerFactory)
			: base(uiFactory, overlayFactory)
		{
			_userStateView = userStateView;
			_progressNotifyService = progressNotifyService;
			_movesReceivedNotifyService = movesReceivedNotifyService;
			_game = game;
			CommandProxy = commandProxy;
			BoardService = boardService;
			BoardSettings = boardSettings;
			ControllerFactory = controllerFactory;
		}

		protected abstract IOpenBoardMapCommand GetOpenBoardMapCommand();

		protected abstract PopupV3<Unit> CreateGameOverPopup();

		protected abstract IOpenBoardCommand GetOpenBoardCommand();

		protected abstract IOpenBoardFinishedMapCommand GetOpenBoardFinishedMapCommand();

		protected abstract Task<OperationResult<MovesReceivedPopupResult>> CreateBoardMovesReceivedController(BoardMovesReceivedModel model, IViewContext viewContext);

		protected abstract Task ShowAreYouSurePopup(int diceAmount, IViewContext context);

		/// <summary>
		/// Whether received moves ask the player to play them now instead of showing the moves-received popup.
		/// </summary>
		protected abstract bool IsForcePlayBoardFlow(BoardMovesReceivedModel model);

		public override bool HasFastInitialization => true;

		/// <summary>
		/// Received moves update the view only: another view's controller shows their popups.
		/// </summary>
		public void WithPopupsSkipping() => _skipPopups = true;

		protected override void OnInitialize()
		{
			_userStateView.ViewClicked += OnViewClicked;
			_subscriptions.Add(_progressNotifyService.Subscribe(BoardService.BoardType, OnProgress));
			_subscriptions.Add(_movesReceivedNotifyService.SubscribeForMovesUpdates(BoardService.BoardType, OnMovesReceived));
		}

		protected override void OnStart()
		{
			_countdown = new Countdown(() => BoardService.ExpirationTime - DateTime.UtcNow, _userStateView.UpdateTimer, OnExpired);
			_game.FramePulse.FramePulsate += OnFrame;
			RefreshUserState();
		}

		private void OnFrame(float frameTimeMs) => _countdown.Update();

		/// <summary>
		/// Reads the player's moves and progress from the server and shows them.
		/// </summary>
		protected async void RefreshUserState()
		{
			var state = await BoardService.GetBoardUserState();
			if (!IsControllerAlive || state == null || ReferenceEquals(state, BoardUserStateModel.Empty))
				return;
			_userStateView.SetMovesLeft(state.CurrentMovesCount, state.MaxMovesCount);
			ShowProgress(state.CurrentProgress, state.Goal);
		}

		private void OnProgress(BoardProgressMessageModel progress)
		{
			if (IsControllerAlive)
				ShowProgress(progress.CurrentAmount, progress.GoalAmount);
		}

		/// <summary>
		/// The goal's progress as a fraction (30 of 50 shows 0.6); a reached goal plays the finish animation.
		/// </summary>
		private void ShowProgress(double current, double goal)
		{
			_userStateView.SetProgress(goal > 0 ? current / goal : 0);
			if (goal > 0 && current >= goal)
				_userStateView.ShowFinishAnimation();
			else
				_userStateView.StopFinishAnimation();
		}

		private async void OnMovesReceived(BoardMovesReceivedModel model)
		{
			if (!IsControllerAlive)
				return;
			_userStateView.SetMovesLeft(model.MovesCount, model.MaxMovesCount, true);
			if (_isBoardFlowRunning || _skipPopups)
				return;

			if (IsForcePlayBoardFlow(model))
			{
				await ShowAreYouSurePopup(model.MovesCount, ViewContext);
				return;
			}

			var result = await CreateBoardMovesReceivedController(model, ViewContext);
			if (IsControllerAlive && result.IsCompleted && result.Result.Action == MovesReceivedPopupResult.ResultAction.OpenBoard)
				await ShowBoard(ViewContext);
		}

		private async void OnViewClicked()
		{
			if (!_isBoardFlowRunning)
				await ShowBoard(ViewContext);
		}

		/// <summary>
		/// Opens the board, then goes where it closed to: the map (from which the board opens again), the next board, or
		/// the finished map with the challenge's prizes. The moves left are read again once the player is done.
		/// </summary>
		protected async Task ShowBoard(IViewContext context)
		{
			if (_isBoardFlowRunning)
				return;
			_isBoardFlowRunning = true;
			try
			{
				var openBoard = true;
				while (openBoard && IsControllerAlive)
				{
					openBoard = false;
					var result = await GetOpenBoardCommand().Execute(this, context);
					if (!IsControllerAlive)
						return;
					switch (result.Type)
					{
						case BoardControllerResultType.GoToMap:
							var mapResult = await GetOpenBoardMapCommand().Execute(this, context);
							openBoard = mapResult == BoardMapResult.OpenBoard || mapResult == BoardMapResult.Completed;
							break;
						case BoardControllerResultType.BoardFinish:
							openBoard = true;
							break;
						case BoardControllerResultType.ChallengeFinish:
							await GetOpenBoardFinishedMapCommand().Execute(this, result.Rewards, context);
							break;
					}
				}
			}
			catch (Exception e)
			{
				Log.Error("Board flow failed", e);
			}
			finally
			{
				_isBoardFlowRunning = false;
			}

			RefreshUserState();
		}

		/// <summary>
		/// The board expired: the game-over popup is shown, and the controller completes once it is dismissed.
		/// </summary>
		private async void OnExpired()
		{
			_game.FramePulse.FramePulsate -= OnFrame;
			using (var popup = CreateGameOverPopup())
			{
				await ViewContext.ShowModal(popup, StopToken);
			}
			if (IsControllerAlive)
				Complete(Unit.Nothing);
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
			_game.FramePulse.FramePulsate -= OnFrame;
			_userStateView.ViewClicked -= OnViewClicked;
			_subscriptions.DisposeAll();
		}
	}
}
