/*
 * Runs the normal mini-game flow: Loading, then PlayElevatorMiniGame, then Complete, with any
 * exception in the chain routed to ShowError. Loading activates the game and loads assets at the
 * same time and reports success only if both succeed. The router child is started only afterwards,
 * reading the game that the interactor stored in ActivatedGame. The overlay is shown during
 * loading and hidden on success, on error and on dispose.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using SF.Common;
using SF.Common.View;
using BRITEVEX.ElevatorMiniGame.Api.Model;
using BRITEVEX.ElevatorMiniGame.Common.Model;
using BRITEVEX.ElevatorMiniGame.Flow.Normal.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.Router;
using BRITEVEX.ElevatorMiniGame.Loading.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using XLog;

namespace BRITEVEX.ElevatorMiniGame.Flow.Normal.Presenter
{
	internal class ElevatorMiniGameNormalFlowPresenter : PresenterBase
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ElevatorMiniGameNormalFlowPresenter));

		private readonly ElevatorMiniGameContext _context;
		private readonly IOverlay _overlay;
		private readonly IElevatorMiniGameNormalFlowInteractor _interactor;

		public ElevatorMiniGameNormalFlowPresenter(ElevatorMiniGameContext context,
			IOverlay overlay,
			IElevatorMiniGameNormalFlowInteractor interactor)
		{
			_context = context;
			_overlay = overlay;
			_interactor = interactor;
		}

		protected override Task OnInitialize()
		{
			// This chain is started without being awaited, so OnInitialize returns immediately.
			Observable.FromAsync(Loading)
				.Then(PlayElevatorMiniGame, DisposeToken)
				.Then(Complete, DisposeToken)
				.Catch(ShowError, Unit.Nothing, DisposeToken);

			return Task.FromResult(Unit.Nothing);
		}

		/// <summary>
		/// Hides the overlay in case the presenter is disposed while loading is still in progress.
		/// </summary>
		protected override void OnDispose()
		{
			_overlay.HideOverlay();
		}

		private async Task<bool> Loading()
		{
			_overlay.ShowOverlay();

			// Activation failures are caught and turned into false, so a failed activation does
			// not reach ShowError.
			Task<bool> loadMemoryTaskStarted = Observable.FromAsync(() => _interactor.ActivateMiniGame(_context, DisposeToken))
				.Then(x => true, DisposeToken)
				.Catch(ex => { }, false, DisposeToken);

			Task<bool> loadMiniGameAssets = AddChild<ElevatorMiniGameAssetsLoadingPresenter, ElevatorMiniGameContext>(_context)
				.ObserveWithResult();

			// The two tasks run concurrently, and the order of the array does not affect the
			// result.
			bool[] results = await Task.WhenAll(new[] { loadMiniGameAssets, loadMemoryTaskStarted });

			_overlay.HideOverlay();

			// For example, results {true, false} give false, and the game is not played.
			return results.All(x => x);
		}

		private async Task<Unit> PlayElevatorMiniGame(bool isLoaded)
		{
			if (!isLoaded)
			{
				Log.Warn("Mini-game were not loaded.");

				Complete();

				return Unit.Nothing;
			}

			// Read only after Loading has awaited activation, so the value is already set when
			// loading succeeded.
			ElevatorMiniGameInfo gameInfo = _interactor.ActivatedGame;

			await AddChild<ElevatorMiniGameRouter, ElevatorMiniGameInfo>(gameInfo)
				.Observe();

			return Unit.Nothing;
		}

		/// <summary>
		/// The error view is shown first, and the presenter completes only once that view finishes.
		/// </summary>
		private void ShowError(Exception exception)
		{
			_overlay.HideOverlay();

			AddChild<ErrorPresenter, Exception>(exception)
				.Observe()
				.Then(Complete, DisposeToken);
		}
	}
}
