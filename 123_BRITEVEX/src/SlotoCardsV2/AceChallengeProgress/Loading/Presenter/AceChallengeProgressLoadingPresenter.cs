/*
 * Runs the loading stage behind an overlay and completes with true only when every step has
 * succeeded. OnInitialize stores the context and then starts the static asset, dynamic asset and
 * state loads in parallel, each one mapped to a bool. When all three finish, FinalizeLoading
 * either shows the error presenter, which ends the presenter with false, or loads the milestone
 * image and completes with true. OnDispose hides the overlay.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Context;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Loading.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using XLog;

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Loading.Presenter
{
	internal class AceChallengeProgressLoadingPresenter : PresenterBase<bool>
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AceChallengeProgressLoadingPresenter));
		private readonly AceChallengeProgressContext _context;
		private readonly IOverlay _overlay;
		private readonly IAceChallengeProgressLoadingInteractor _interactor;

		public AceChallengeProgressLoadingPresenter(
			AceChallengeProgressContext context,
			IOverlay overlay,
			IAceChallengeProgressLoadingInteractor interactor)
		{
			_context = context;
			_overlay = overlay;
			_interactor = interactor;
		}

		protected override Task OnInitialize()
		{
			_overlay.ShowOverlay();

			// Must come before the loads start, because they read the album id and iteration from
			// storage.
			_interactor.SaveContextInfo(_context);

			var t1 = Observable.FromAsync(() => _interactor.LoadStaticAssets(DisposeToken))
				.Then(x =>
				{
					if (!x)
					{
						Log.Warn($"Static resources were not loaded.");
					}
					return x;
				}, DisposeToken);

			// Exceptions from this load and from the state load are turned into false, so one
			// failure does not fault WhenAll and the other loads still finish.
			var t2 = Observable.FromAsync(() => _interactor.LoadDynamicAssets(DisposeToken))
				.Then(x => true, DisposeToken)
				.Catch(ex => { }, false, DisposeToken);

			var t3 = Observable.FromAsync(() => _interactor.LoadAceChallengeState(DisposeToken))
				.Then(x => true, DisposeToken)
				.Catch(ex => { }, false, DisposeToken);

			// Only the static asset load has no Catch of its own; its exceptions, and any from
			// FinalizeLoading, reach the outer Catch and ShowError.
			_ = Task.WhenAll(t1, t2, t3)
				.Then(x => FinalizeLoading(x, DisposeToken), DisposeToken)
				.Catch(ShowError, Unit.Nothing, DisposeToken);

			// Returns at once; the loading goes on in the background and ends the presenter
			// through Complete.
			return Task.FromResult(Unit.Nothing);
		}

		protected override void OnDispose()
		{
			_overlay.HideOverlay();
		}

		private async Task<Unit> FinalizeLoading(bool[] results, CancellationToken stopToken)
		{
			// Example: the results {true, false, true} give false, so the error path runs and no
			// milestone image is loaded.
			var result = results.All(x => x);
			if (!result)
			{
				Log.Warn($"AceChallengeProgress were not loaded.");
				// The error presenter receives null as the exception.
				ShowError(null);
				return Unit.Nothing;
			}

			await _interactor.LoadMilestoneImage(stopToken);
			// After cancellation, Complete is not called.
			if (stopToken.IsCancellationRequested) return Unit.Nothing;

			Complete(result);
			return Unit.Nothing;
		}

		private void ShowError(Exception exception)
		{
			// The overlay is hidden here before the error appears, and OnDispose hides it again
			// later.
			_overlay.HideOverlay();

			AddChild<ErrorPresenter, Exception>(exception)
				.Observe()
				.Then(() =>
				{
					// Closing the error ends loading with false, so the router does not show the
					// popup.
					Complete(false);
				}, DisposeToken);
		}
	}
}
