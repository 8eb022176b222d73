/*
 * Replays album completions whose bonuses were found missing. When rewarding with bonuses is
 * disabled, it completes immediately. Otherwise Restore runs in the background: it reports the
 * count to analytics, turns each bonus into an album id and run number key, and runs the
 * album-completed root router as a child. The presenter completes once that child finishes, or
 * after logging an error if anything throws.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.Bonuses.API.Models.SlotoCards;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Context;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Analytics;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Restoring.Interactor;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Root;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Restoring.Presenter
{
	public class AlbumCompletedRestoringPresenter : PresenterBase
	{
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(AlbumCompletedRestoringPresenter));

		private readonly IAlbumCompletedRestoringInteractor _interactor;
		private readonly IAlbumCompletionAnalytics _albumCompletionAnalytics;
		private readonly IEnumerable<SlotoCardsAlbumCompletionBonus> _completionBonusesForRestore;

		public AlbumCompletedRestoringPresenter(
			IAlbumCompletedRestoringInteractor interactor,
			IAlbumCompletionAnalytics albumCompletionAnalytics,
			Parameters parameters)
		{
			// The bonuses are kept as a lazy sequence. Any, Count and Select each enumerate it
			// again.
			_completionBonusesForRestore = parameters.CompletionBonusesForRestore;
			_interactor = interactor;
			_albumCompletionAnalytics = albumCompletionAnalytics;
		}

		protected override Task OnInitialize()
		{
			// The presenter still completes when the feature is off, so whatever awaits it is not
			// left waiting.
			if(!_interactor.IsRewardWithBonusesEnabled())
			{
				Log.Info("Reward with bonuses disabled");
				Complete();
				return Task.FromResult(Unit.Nothing);
			}

			// OnInitialize returns at once. Restoring continues asynchronously, bound to
			// DisposeToken, and every outcome ends in Complete.
			Observable.FromAsync(Restore)
				.Then(Complete, DisposeToken)
				.Catch(ex =>
				{
					Log.Error($"Album completion restoring failed: {ex}");
					Complete();
				}, Unit.Nothing, DisposeToken);

			return Task.FromResult(Unit.Nothing);
		}

		protected override void OnDispose()
		{
		}

		private async Task<Unit> Restore()
		{
			// With nothing to restore, the chain in OnInitialize simply completes the presenter.
			if(_completionBonusesForRestore == null || !_completionBonusesForRestore.Any())
			{
				return Unit.Nothing;
			}

			var count = _completionBonusesForRestore.Count();

			_albumCompletionAnalytics.SetCompletionRestored(count);
			Log.Info($"Restored {count} completed albums including iterations.");

			// Each bonus becomes a key: collectiblesAlbumId maps to AlbumId and
			// collectiblesAlbumRunNumber maps to Iteration, matching the comparison used when the
			// missed bonuses were selected.
			var parameters = new AlbumCompletedParameters(_completionBonusesForRestore.Select(x => new AlbumCompletedKeyInfo(x.collectiblesAlbumId, x.collectiblesAlbumRunNumber)).ToArray(), false);
			// The await lasts until the root router child has finished its whole loading and
			// display sequence.
			await AddChild<AlbumCompletedRootRouter, AlbumCompletedParameters>(parameters).Observe();
			return Unit.Nothing;
		}

		public class Parameters
		{
			public Parameters(IEnumerable<SlotoCardsAlbumCompletionBonus> completionBonusesForRestore)
			{
				CompletionBonusesForRestore = completionBonusesForRestore;
			}

			public IEnumerable<SlotoCardsAlbumCompletionBonus> CompletionBonusesForRestore { get; }
		}
	}
}
