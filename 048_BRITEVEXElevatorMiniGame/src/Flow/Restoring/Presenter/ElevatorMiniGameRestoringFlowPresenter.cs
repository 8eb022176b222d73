/*
 * Restores saved mini-games: Loading fetches existing games and then assets, after which
 * RestorElevatorMiniGames replays each game through its own router child. If loading fails or
 * finds nothing, the presenter logs and completes early, and assets are not loaded. Exceptions in
 * the chain go to ShowError, which shows an error view and completes once that view finishes.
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
using BRITEVEX.ElevatorMiniGame.Flow.Restoring.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.Router;
using BRITEVEX.ElevatorMiniGame.Loading.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using XLog;

namespace BRITEVEX.ElevatorMiniGame.Flow.Restoring.Presenter
{
	internal class ElevatorMiniGameRestoringFlowPresenter : PresenterBase
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ElevatorMiniGameRestoringFlowPresenter));

		private readonly ElevatorMiniGameContext _context;
		private readonly IOverlay _overlay;
		private readonly IElevatorMiniGameRestoringFlowInteractor _interactor;

		public ElevatorMiniGameRestoringFlowPresenter(ElevatorMiniGameContext context,
			IOverlay overlay,
			IElevatorMiniGameRestoringFlowInteractor interactor)
		{
			_context = context;
			_overlay = overlay;
			_interactor = interactor;
		}

		protected override Task OnInitialize()
		{
			Observable.FromAsync(Loading)
				.Then(RestorElevatorMiniGames, DisposeToken)
				.Then(Complete, DisposeToken)
				.Catch(ShowError, Unit.Nothing, DisposeToken);

			return Task.FromResult(Unit.Nothing);
		}

		protected override void OnDispose()
		{
			_overlay.HideOverlay();
		}

		private async Task<Unit> Loading()
		{
			_overlay.ShowOverlay();

			// Loader failures are caught and turned into false, so they are logged as a warning
			// rather than shown as an error.
			bool loadMemoryTasksStarted = await Observable.FromAsync(() => _interactor.LoadExistingGames(_context, DisposeToken))
				.Then(x => true, DisposeToken)
				.Catch(ex => { }, false, DisposeToken);
			// The presenter may have completed while the await was pending; returning here stops
			// any further loading.
			if (Completed)
			{
				return Unit.Nothing;
			}

			if (!loadMemoryTasksStarted)
			{
				Log.Warn("Existing games were not loaded.");

				Complete();

				return Unit.Nothing;
			}

			ElevatorMiniGameInfo[] existingGames = _interactor.ExistingGames;
			// Null is checked as well, since a cancelled load can leave ExistingGames unset.
			if (existingGames == null || !existingGames.Any())
			{
				Log.Info("Nothing to restore.");

				Complete();

				return Unit.Nothing;
			}

			// Assets are loaded only when there is at least one game to restore.
			bool isLoaded = await AddChild<ElevatorMiniGameAssetsLoadingPresenter, ElevatorMiniGameContext>(_context)
				.ObserveWithResult();

			_overlay.HideOverlay();

			if (!isLoaded)
			{
				Log.Warn("Mini-game were not loaded.");

				Complete();

				return Unit.Nothing;
			}

			return Unit.Nothing;
		}

		private async Task<Unit> RestorElevatorMiniGames()
		{
			ElevatorMiniGameInfo[] existingGames = _interactor.ExistingGames;
			// Games are restored one at a time, each router awaited before the next, so two saved
			// games play in sequence.
			foreach (ElevatorMiniGameInfo gameInfo in existingGames)
			{
				await AddChild<ElevatorMiniGameRouter, ElevatorMiniGameInfo>(gameInfo)
					.Observe();

				// Once the presenter has completed, the remaining saved games are skipped.
				if (Completed)
				{
					break;
				}
			}

			return Unit.Nothing;
		}

		private void ShowError(Exception exception)
		{
			_overlay.HideOverlay();

			AddChild<ErrorPresenter, Exception>(exception)
				.Observe()
				.Then(Complete, DisposeToken);
		}
	}
}
