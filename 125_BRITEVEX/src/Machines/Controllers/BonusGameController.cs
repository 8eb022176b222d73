/*
 * Runs one bonus mini-game inside a slot machine. OnInitialize swaps in a child view context and
 * builds the scene container and the mini-game from GameParams, and OnStart attaches the
 * container, starts the mini-game and awaits its result. The mini-game calls back through
 * StartBonusGameRequest, BonusActionRequest and ScatterActionRequest, which send server requests
 * wrapped in retry and error-popup strategies. Outcomes are published with TrySetResult on one
 * completion source, so only the first reaches BonusResult. A GameCompleteEvent sets a flag that
 * makes later requests return CancelledResult instead of server data.
 */
using System;
using System.Threading.Tasks;
using Core.Controllers.Infra.Events;
using Core.Exceptions;
using Core.Utils;
using EventBus.Extensions.RemoteApi;
using Monosyne;
using Monosyne.Scene.V3;

using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Model.Game;
using SF.Common.Networking.API;
using SF.Common.Utils;
// using SF.Common.XLog; (a namespace the program does not hold; nothing of it is used here)


using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Events;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.MiniGames;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.UI;
using BRITEVEX.Machines.Utils;
using BRITEVEX.TextResources;
using Autofac;


namespace BRITEVEX.Machines.Controllers
{
	public class BonusGameController : ControllerBase, IMiniGameApi
	{
		/// <summary>
		/// Common base of the result kinds this controller puts into BonusResult.
		/// </summary>
		public class ResultBase : ControllerResultBase
		{
			public ResultBase(BonusGameController controller) : base(controller)
			{
			}
		}

		/// <summary>
		/// Built by Process on a normal finish, carrying the last server responses. The request
		/// methods also build it, with zero win, WinType.Normal and no share, when the server
		/// reports the bonus as invalid.
		/// </summary>
		public class CompleteResult : ResultBase
		{
			public readonly double TotalWin;
			public readonly WinType WinType;
			public readonly bool Share;
			public readonly CommonResponse LastBonusResponse;
			public readonly SpinMiniGameWinResponse LastScatterResponse;
			public int BonusId;

			public CompleteResult(BonusGameController controller, int bonusId, double totalWin, WinType winType,
				bool share, CommonResponse lastBonusResponse = null, SpinMiniGameWinResponse lastScatterResponse = null) : 
				base(controller)
			{
				BonusId = bonusId;
				TotalWin = totalWin;
				WinType = winType;
				Share = share;
				LastBonusResponse = lastBonusResponse;
				LastScatterResponse = lastScatterResponse;
			}
		}

		/// <summary>
		/// Reported when a request is cancelled or when the mini-game finishes with an error.
		/// </summary>
		public class StopResult : ResultBase
		{
			public StopResult(BonusGameController controller) : base(controller)
			{
			}
		}

		public class ReplayBonusResult : ResultBase
		{
			public readonly BonusPreloaderContext BonusPreloaderContext;

			public ReplayBonusResult(BonusGameController controller, SpinResponseEx spinResponse,
				BonusPreloaderContext bonusPreloaderContext) : base(controller)
			{
				SpinResponse = spinResponse;
				BonusPreloaderContext = bonusPreloaderContext;
			}

			public SpinResponseEx SpinResponse { get; private set; }
		}


		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("BonusGameController");
		private readonly Game _game;
		private readonly IBalanceProvider _balanceProvider;
		private readonly MiniGameInitializer _miniGameInitializer;
		private readonly IGameApi _gameApi;
		private readonly IExecutionStrategies _executionStrategies;
		private readonly MachinesExecutionStrategies _machinesExecutionStrategies;
		private readonly ScatterRequestCommand _scatterRequestCommand;
		private readonly IControllerFactory _controllerContext;
		private readonly GenericCommandProxy _commandProxy;
		private readonly ILifetimeScope _scope;
		private ContainerNode _gameView;
		private MachinesViewContext _machinesViewContext;
		private IMiniGame _miniGame;
		/// <summary>
		/// Every write uses TrySetResult, so any outcome after the first is ignored without an
		/// exception.
		/// </summary>
		private readonly TaskCompletionSource<ResultBase> _bonusResult = new TaskCompletionSource<ResultBase>();
		/// <summary>
		/// Set only by HandleEvent on GameCompleteEvent. Once it is set, the request methods drop
		/// successful responses and return CancelledResult.
		/// </summary>
		private bool _isCompleted;
		/// <summary>
		/// Comes from the start response in OnInitialize, or 0 when that response is absent.
		/// StartBonusGameRequest replaces it, and every BonusChoose call sends it.
		/// </summary>
		private long _bonusUniqueId;
		/// <summary>
		/// Must be assigned before initialization, because OnInitialize reads
		/// GameParams.StartResponse and passes GameParams and GameId to the mini-game initializer.
		/// </summary>
		public BonusPreloaderResultBase GameParams;
		public int GameId;
		public int BonusId;
		/// <summary>
		/// Assigned only in BonusActionRequest, so Process reports the default value if no choose
		/// request succeeded.
		/// </summary>
		private WinType _winType;
		/// <summary>
		/// Holds the last totalWin from BonusActionRequest until Process overrides it with the
		/// mini-game's own WinAmount when one is given.
		/// </summary>
		private double _winAmount;

		public BonusGameController(Game game,
			IBalanceProvider balanceProvider,
			MiniGameInitializer miniGameInitializer,
			IGameApi gameApi,
			IExecutionStrategies executionStrategies,
			MachinesExecutionStrategies machinesExecutionStrategies,
			ScatterRequestCommand scatterRequestCommand,
			IControllerFactory controllerContext,
			GenericCommandProxy commandProxy,
			ILifetimeScope scope)
		{
			_scope = scope;
			Scope = scope;
			_game = game;
			_balanceProvider = balanceProvider;
			_miniGameInitializer = miniGameInitializer;
			_gameApi = gameApi;
			_executionStrategies = executionStrategies;
			_machinesExecutionStrategies = machinesExecutionStrategies;
			_scatterRequestCommand = scatterRequestCommand;
			_controllerContext = controllerContext;
			_commandProxy = commandProxy;
		}

		public Task<ResultBase> BonusResult => _bonusResult.Task;

		/// <summary>
		/// After SetViewContext, ViewContext is the new child context, which OnDispose disposes.
		/// _machinesViewContext keeps the parent for the lock events. The null checks let a
		/// repeated initialization reuse the existing container and mini-game.
		/// </summary>
		protected override void OnInitialize()
		{
			Log.Info(LogCategory.Machine | LogCategory.Feature | LogCategory.Init,
				$"Start bonus game #{GameId}");

			// The cast throws InvalidCastException if the assigned context is not a
			// MachinesViewContext.
			_machinesViewContext = (MachinesViewContext) ViewContext;
			SetViewContext(_machinesViewContext.CreateChild());

			if (_gameView == null)
			{
				_gameView = new ContainerNode(_game);
			}

			_bonusUniqueId = GameParams.StartResponse?.bonusUniqueId ?? 0;

			if (_miniGame == null)
			{
				_miniGame = _miniGameInitializer.Init(GameId, _gameView, GameParams, this);
			}
		}

		/// <summary>
		/// This is async void, so exceptions other than the two caught here are not returned to any
		/// caller. Stopping the controller cancels the wait through StopToken. Neither catch sets
		/// BonusResult; the unexpected-response case only bubbles OpenArenaEvent.
		/// </summary>
		protected override async void OnStart()
		{
			// While the parent context is locked, the bonus view is made inactive. OnStop removes
			// these handlers.
			_machinesViewContext.ContextLocked += OnContextLocked;
			_machinesViewContext.ContextUnlocked += OnContextUnocked;

			Canvas.AddChild(_gameView);

			_miniGame.Start();

			try
			{
				// Process is awaited inside the try, so the two caught exception types are also
				// handled when Process throws them.
				var miniGameResult = await _miniGame.Result.WithCancellation(StopToken);
				await Process(miniGameResult);
			}
			catch (OperationCanceledException)
			{
				Log.Trace(LogCategory.Machine, "Cancelled starting minigame");
			}
			catch (UnexpectedMiniGameResponseException e)
			{
				Log.Warn(LogCategory.Machine, "Failed to start minigame", e);
				DispatchBubblingEvent(OpenArenaEvent.Default);
			}
		}

		private void OnContextUnocked()
		{
			_gameView.Active = true;
		}

		private void OnContextLocked()
		{
			_gameView.Active = false;
		}

		/// <summary>
		/// On error, the contact-support popup command is awaited first, so BonusResult completes
		/// only after it finishes. Otherwise the win comes from the mini-game if it supplies one.
		/// For example, if BonusActionRequest stored 150 and WinAmount is null, TotalWin is 150; if
		/// WinAmount is 200, TotalWin is 200.
		/// </summary>
		private async Task Process(MiniGameResult result)
		{
			if (result.IsError)
			{
				await _commandProxy.Execute("ServicePopups", "ContactSupport",
					new ContactSupportBusCommandParams(ViewContext,
						new PopupTextDescriptor(AppResources.Popups_title_Oops,
							AppResources.Bonus_ErrorOccurred, AppResources.Popups_btnName_Ok)));

				_bonusResult.TrySetResult(new StopResult(this));
				return;
			}

			if (result.WinAmount != null)
			{
				_winAmount = result.WinAmount.Value;
			}
			_bonusResult.TrySetResult(new CompleteResult(this, BonusId, _winAmount, _winType, result.IsShare, result.LastBonusResponse, result.LastScatterResponse));
		}

		/// <summary>
		/// Detaches the handlers and the view but leaves the mini-game alive. The mini-game is
		/// disposed only in OnDispose.
		/// </summary>
		protected override void OnStop()
		{
			_machinesViewContext.ContextUnlocked -= OnContextUnocked;
			_machinesViewContext.ContextLocked -= OnContextLocked;

			Canvas.RemoveChild(_gameView);
		}

		protected override void OnDispose()
		{
			Log.Info(LogCategory.Machine | LogCategory.Feature | LogCategory.Dispose,
				$"End bonus game #{GameId}");

			_miniGame.Dispose();
			ViewContext.Dispose();
		}

		/// <summary>
		/// GameCompleteEvent is consumed here and never passed to the base handler.
		/// </summary>
		protected override bool HandleEvent(IEvent e)
		{
			if (e is GameCompleteEvent)
			{
				_isCompleted = true;
				return false;
			}

			return base.HandleEvent(e);
		}

		/// <summary>
		/// Each With layers a strategy around the StartBonusGame call. A missing connection is
		/// retried with a popup, and response exceptions show an error popup and map to the
		/// Cancelled result, or to Invalid when the bonus was already played. The result then
		/// drives BonusResult before it is returned.
		/// </summary>
		public async Task<MachinesRequestResult<CommonResponse>> StartBonusGameRequest(int userChoise)
		{
			Log.Trace(LogCategory.Machine | LogCategory.Feature | LogCategory.Api,
				$"Start bonus game #{GameId}");

			var result = await Exec.AsyncBlock(() => _gameApi.StartBonusGame(GameId, userChoise)
				.AsMachinesRequestResult())
				.With(func => _executionStrategies.RetryIfNoInternetWithPopup(func, ViewContext,
					MachinesRequestResult<CommonResponse>.CancelledResult, StopToken))
				.With(func => _machinesExecutionStrategies.ShowErrorOnBonusResponseException(func,  ViewContext,
					MachinesRequestResult<CommonResponse>.CancelledResult, StopToken))
				.With(func => _machinesExecutionStrategies.ShowErrorOnBonusAlreadyPlayedResponseException(func, 
					ViewContext, MachinesRequestResult<CommonResponse>.InvalidResult, StopToken))
				.With(func => _machinesExecutionStrategies.ShowErrorOnApiResponseException(func, ViewContext,
					MachinesRequestResult<CommonResponse>.CancelledResult, StopToken))
				.Build();

			if (result.IsCancelled)
			{
				Log.Trace(LogCategory.Machine | LogCategory.Feature | LogCategory.Api,
					$"Starting bonusgame #{GameId} was cancelled");

				// A cancelled start ends the whole bonus with StopResult.
				_bonusResult.TrySetResult(new StopResult(this));
				return MachinesRequestResult<CommonResponse>.CancelledResult;
			}

			//already played
			if (result.IsInvalid)
			{
				Log.Trace(LogCategory.Machine | LogCategory.Feature | LogCategory.Api,
					$"Bonus game #{GameId} started successfully");

				// An already-played bonus ends as complete with nothing won.
				_bonusResult.TrySetResult(new CompleteResult(this, BonusId, 0, WinType.Normal, false));
				// The caller gets CancelledResult, not the invalid result, while BonusResult
				// already holds the completion.
				return MachinesRequestResult<CommonResponse>.CancelledResult;
			}

			// After GameCompleteEvent, the response is discarded and _bonusUniqueId is left as it
			// was.
			if (_isCompleted)
			{
				return MachinesRequestResult<CommonResponse>.CancelledResult;
			}

			_bonusUniqueId = result.Result.bonusUniqueId;

			return result;
		}

		/// <summary>
		/// Follows the same pattern as StartBonusGameRequest, with different strategies.
		/// NoResponseException is handled by a no-op task plus LogNoInternetException, connection
		/// loss shows a bonus-specific popup, and a bonus response exception maps to Invalid here
		/// instead of Cancelled. A successful response also records the win type and amount that
		/// Process later reports.
		/// </summary>
		public async Task<MachinesRequestResult<CommonResponse>> BonusActionRequest(int userChoice, string addInfo)
		{
			Log.Trace(LogCategory.Machine | LogCategory.Feature | LogCategory.Api,
				$"Choosing bonus #{userChoice} in game #{GameId}...");

			BonusCheat cheatType = BonusCheat.None;
			string cheatValue = string.Empty;

			var result = await Exec.AsyncBlock(() =>
				_gameApi.BonusChoose(GameId, userChoice, _bonusUniqueId, cheatType, cheatValue, addInfo)
					.AsMachinesRequestResult())
				.With(func => _executionStrategies.ExecuteOnException<NoResponseException, MachinesRequestResult<CommonResponse>>(func,
					() => TaskUtils.CompletedTask, LogNoInternetException))
				.With(func => _machinesExecutionStrategies.ShowErrorOnConnectionLostInBonus(func, ViewContext,
					MachinesRequestResult<CommonResponse>.CancelledResult, StopToken))
				.With(func => _machinesExecutionStrategies.ShowErrorOnBonusResponseException(func, ViewContext,
					MachinesRequestResult<CommonResponse>.InvalidResult, StopToken))
				.With(func => _machinesExecutionStrategies.ShowErrorOnBonusAlreadyPlayedResponseException(func,
					ViewContext, MachinesRequestResult<CommonResponse>.InvalidResult, StopToken))
				.With(func => _machinesExecutionStrategies.ShowErrorOnApiResponseException(func, ViewContext,
					MachinesRequestResult<CommonResponse>.CancelledResult, StopToken))
				.Build();

			if (result.IsCancelled)
			{
				Log.Trace(LogCategory.Machine | LogCategory.Feature | LogCategory.Api,
					$"Choosing bonus #{userChoice} in game #{GameId} was cancelled");

				_bonusResult.TrySetResult(new StopResult(this));
				return MachinesRequestResult<CommonResponse>.CancelledResult;
			}

			if (result.IsInvalid)
			{
				Log.Trace(LogCategory.Machine | LogCategory.Feature | LogCategory.Api,
					$"Bonus #{userChoice} has choosen in game #{GameId} successfully");

				_bonusResult.TrySetResult(new CompleteResult(this, BonusId, 0, WinType.Normal, false));
				return MachinesRequestResult<CommonResponse>.CancelledResult;
			}

			if (_isCompleted)
			{
				return MachinesRequestResult<CommonResponse>.CancelledResult;
			}

			_winType = result.Result.GetWinType();
			_winAmount = result.Result.totalWin;

			// The real balance is credited only when the bonus state is Closed, the total win is
			// significant and IsWinCoins holds. For example, a closed, new-format response with
			// totalWin 500 raises RealBalance by 500 through SetRealBalanceSilent.
			if (result.Result.GetState() == BonusState.Closed && !result.Result.totalWin.IsInsignificant()
															  && IsWinCoins(result.Result))
			{
				//нужно для того чтобы корректно работал баланс до отображения звезд Уиппи во время бонуса который дает коины
				_balanceProvider.Balance.SetRealBalanceSilent(_balanceProvider.Balance.RealBalance + result.Result.totalWin, result.Result.totalWin);
			}

			return result;
		}

		/// <summary>
		/// The request and its error handling are delegated to ScatterRequestCommand, and the same
		/// cancelled, invalid and completed mapping is applied to its result. The stored win type
		/// and amount are left unchanged.
		/// </summary>
		public async Task<MachinesRequestResult<SpinMiniGameWinResponse>> ScatterActionRequest(int userChoice)
		{
			Log.Trace(LogCategory.Machine | LogCategory.Feature | LogCategory.Api,
				$"Choosing scatter #{userChoice} in game #{GameId}...");

			var result = await _scatterRequestCommand.Execute(userChoice, GameId, StopToken, ViewContext);

			if (result.IsCancelled)
			{
				Log.Trace(LogCategory.Machine | LogCategory.Feature | LogCategory.Api,
					$"Choosing scatter #{userChoice} in game #{GameId} was cancelled");

				_bonusResult.TrySetResult(new StopResult(this));
				return MachinesRequestResult<SpinMiniGameWinResponse>.CancelledResult;
			}

			if (result.IsInvalid)
			{
				Log.Trace(LogCategory.Machine | LogCategory.Feature | LogCategory.Api,
					$"Scatter #{userChoice} has choosen in game #{GameId} successfully");

				_bonusResult.TrySetResult(new CompleteResult(this, BonusId, 0, WinType.Normal, false));
				return MachinesRequestResult<SpinMiniGameWinResponse>.CancelledResult;
			}

			if (_isCompleted)
			{
				return MachinesRequestResult<SpinMiniGameWinResponse>.CancelledResult;
			}

			return result;
		}

        /// <summary>
        /// The implicit values, Coins = 0 and FreeSpins = 1, are compared with the integer
        /// bonusWinType of old responses.
        /// </summary>
        public enum BonusWinType
        {
            Coins,
            FreeSpins
        }

        /// <summary>
        /// True for any response not flagged IsOld. An old response counts only when its
        /// bonusWinType equals Coins, so an old FreeSpins bonus adds nothing to the balance.
        /// </summary>
        private bool IsWinCoins(CommonResponse result)
		{
			return (!result.IsOld || result.bonusWinType == (int) BonusWinType.Coins);
		}

		/// <summary>
		/// Handler that ExecuteOnException calls for NoResponseException in BonusActionRequest. It
		/// only logs the exception.
		/// </summary>
		private bool LogNoInternetException(NoResponseException noResponseException)
		{
			Log.Error(LogCategory.Machine | LogCategory.Feature | LogCategory.Api,
				"NoResponseException in bonus", noResponseException);
			return false;
		}
	}
}
