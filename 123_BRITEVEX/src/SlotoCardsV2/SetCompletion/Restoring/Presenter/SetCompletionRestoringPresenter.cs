/*
 * Shows set-completion popups again for bonuses that were not shown before. On initialize it first
 * asks the interactor whether rewards with bonuses are enabled, and completes at once if they are
 * not. Otherwise it runs Restore, which reports the number of bonuses to analytics, turns each
 * bonus into a set key and runs a SetCompletionPresenter child with those keys. The presenter
 * completes once that child finishes or once the chain fails.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Bonuses.API.Models.SlotoCards;
using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Analytics;
using BRITEVEX.SlotoCardsV2.SetCompletion.Restoring.Interactor;
using BRITEVEX.SlotoCardsV2.SetCompletion.Root.Presenter;
using BRITEVEX.Viper;
using SF.Common;
using XLog;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Restoring.Presenter
{
    public class SetCompletionRestoringPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SetCompletionRestoringPresenter));
        private readonly ISetCompletionRestoringInteractor _interactor;
        private readonly ISetCompletionAnalytics _setCompletionAnalytics;
        private readonly IEnumerable<SlotoCardsSetCompletionBonus> _completionBonusesForRestore;

        public SetCompletionRestoringPresenter(
            ISetCompletionRestoringInteractor interactor,
            ISetCompletionAnalytics setCompletionAnalytics,
            Parameters parameters)
        {
            _completionBonusesForRestore = parameters.CompletionBonusesForRestore;
            _interactor = interactor;
            _setCompletionAnalytics = setCompletionAnalytics;
        }

        protected override Task OnInitialize()
        {
            if (!_interactor.IsRewardWithBonusesEnabled())
            {
                Log.Info("Reward with bonuses disabled");
                Complete();
                return Task.FromResult(Unit.Nothing);
            }

            // Restore runs asynchronously and OnInitialize returns at once. Complete follows a
            // successful run, and on failure the error is logged before Complete is still called.
            Observable.FromAsync(Restore)
                .Then(Complete, DisposeToken)
                .Catch(ex => { Log.Error($"Set completion restoring failed: {ex}"); Complete(); }, Unit.Nothing, DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        private async Task<Unit> Restore()
        {
            // With no bonuses nothing is shown and no analytics event is sent, and the chain then
            // completes as usual.
            if (_completionBonusesForRestore == null || !_completionBonusesForRestore.Any())
            {
                return Unit.Nothing;
            }

            // Each bonus counts on its own, so two iterations of the same set count as two. With
            // three bonuses, SetCompletionRestored receives 3.
            var completedSetsCount = _completionBonusesForRestore.Count();
            _setCompletionAnalytics.SetCompletionRestored(completedSetsCount);
            Log.Info($"Restored {completedSetsCount} completed sets including iterations.");

            // Each bonus becomes a key made of set id, album id and album run number, and
            // refreshBonuses is set to false for this path.
            var setCompletionParameter = new SetCompletionPresenter.Parameters(
                new SpecifiedSetCompletionKeyInfo(_completionBonusesForRestore
                    .Select(x => new SetCompletionKeyInfo(
                        x.collectiblesSetId,
                        x.collectiblesAlbumId,
                        x.collectiblesAlbumRunNumber))
                    .ToArray()),
                refreshBonuses: false);
            await AddChild<SetCompletionPresenter, SetCompletionPresenter.Parameters>(setCompletionParameter).Observe();

            return Unit.Nothing;
        }

        public class Parameters
        {
            public IEnumerable<SlotoCardsSetCompletionBonus> CompletionBonusesForRestore { get; }

            public Parameters(IEnumerable<SlotoCardsSetCompletionBonus> completionBonusesForRestore)
            {
                CompletionBonusesForRestore = completionBonusesForRestore;
            }
        }
    }
}
