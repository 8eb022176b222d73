/*
 * Replays completion rewards when the presenter starts. It first checks the interactor's setting
 * and the view context, and then runs the restore in the background. The interactor's bonus list
 * is split into consecutive groups of the same runtime type. Each group is shown through a set or
 * album child presenter, and each child is awaited before the next group starts. The presenter
 * calls Complete when it skips, finishes or fails, and it checks Completed between groups to stop
 * early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Bonuses.API.Models.SlotoCards;
using BRITEVEX.SlotoCardsV2.Completion.Restoring.Interactor;
using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Context;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Restoring.Presenter;
using BRITEVEX.SlotoCardsV2.SetCompletion.Restoring.Presenter;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.SlotoCardsV2.Completion.Restoring.Presenter
{
    public class CompletionRestoringPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CompletionRestoringPresenter));
        private readonly ICompletionRestoringInteractor _interactor;
        private readonly IViewContext _viewContext;
        private readonly Parameters _parameters;

        public CompletionRestoringPresenter(
            ICompletionRestoringInteractor interactor,
            IViewContext viewContext,
            Parameters parameters)
        {
            _interactor = interactor;
            _viewContext = viewContext;
            _parameters = parameters;
        }

        /// <summary>
        /// Returns a finished task on every path, so initialization never waits for the restore
        /// itself.
        /// </summary>
        protected override Task OnInitialize()
        {
            // Both early exits call Complete, so the presenter does not stay open when there is
            // nothing to restore.
            if (!_interactor.IsRewardWithBonusesEnabled())
            {
                Log.Info("Reward with bonuses disabled");
                Complete();
                return Task.FromResult(Unit.Nothing);
            }
            
            if (!_viewContext.IsAlive)
            {
                Log.Warn("ViewContext has been disposed, can't run the Completion Restoring flow.");
                Complete();
                return Task.FromResult(Unit.Nothing);
            }

            // Then and Catch both call Complete, so the presenter finishes whether Restore
            // succeeds or throws. The exception is logged and not rethrown, and both handlers are
            // bound to DisposeToken.
            Observable.FromAsync(() => Restore(_parameters.KnownSetCompletions, _parameters.KnownAlbumCompletions))
                .Then(x =>
                {
                    Complete();
                }, DisposeToken)
                .Catch(ex =>
                {
                    Log.Error($"Completion restoring failed: {ex}");
                    Complete();
                }, Unit.Nothing, DisposeToken);
            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// Groups consecutive bonuses by runtime type. Example: the order set, set, album, set
        /// calls ShowCompletion three times, first with two set bonuses, then with one album bonus,
        /// then with one set bonus.
        /// </summary>
        private async Task<Unit> Restore(
            AffectedSetCompletionKeyInfo[] knownSetCompletions,
            AlbumCompletedKeyInfo[] knownAlbumCompletions)
        {
            IEnumerable<SlotoCardsCompletionBonus> bonuses = _interactor.GetSortedBonusesForRestore(knownSetCompletions, knownAlbumCompletions);
            SlotoCardsCompletionBonus lastBonus = null;
            List<SlotoCardsCompletionBonus> similarBonuses = new List<SlotoCardsCompletionBonus>();
            foreach (SlotoCardsCompletionBonus bonus in bonuses)
            {
                // A change of type flushes the group gathered so far, and the current bonus then
                // starts a new group.
                if (lastBonus != null && bonus.GetType() != lastBonus.GetType())
                {
                    await ShowCompletion(similarBonuses);
                    similarBonuses.Clear();
                    // If the presenter is completed by the time the child finishes, the remaining
                    // bonuses are not shown.
                    if (Completed)
                    {
                        return Unit.Nothing;
                    }
                }

                similarBonuses.Add(bonus);
                lastBonus = bonus;
            }

            // Shows the final group, which the loop itself never flushes. An empty bonus sequence
            // shows nothing.
            if (similarBonuses != null && similarBonuses.Any())
            {
                await ShowCompletion(similarBonuses);
            }
            return Unit.Nothing;
        }

        /// <summary>
        /// A group holds one runtime type, so at most one branch applies. A group of any other type
        /// yields a finished task without showing anything.
        /// </summary>
        private Task<Unit> ShowCompletion(List<SlotoCardsCompletionBonus> completionBonuses)
        {
            if (completionBonuses.All(x => x is SlotoCardsSetCompletionBonus))
            {
                var setCompletionBonus = completionBonuses
                    .Select(x => x as SlotoCardsSetCompletionBonus).ToArray();
                return ShowSetCompletions(setCompletionBonus);
            }

            if (completionBonuses.All(x => x is SlotoCardsAlbumCompletionBonus))
            {
                var albumCompletionBonus = completionBonuses
                    .Select(x => x as SlotoCardsAlbumCompletionBonus).ToArray();
                return ShowAlbumCompletions(albumCompletionBonus);
            }

            return Task.FromResult(Unit.Nothing);
        }

        private async Task<Unit> ShowSetCompletions(SlotoCardsSetCompletionBonus[] completionsForRestore)
        {
            if (completionsForRestore == null || !completionsForRestore.Any())
            {
                return Unit.Nothing;
            }

            SetCompletionRestoringPresenter.Parameters parameters =
                new SetCompletionRestoringPresenter.Parameters(completionsForRestore);

            // Awaiting the child's result keeps the groups on screen one after another rather than
            // all at once.
            await AddChild<SetCompletionRestoringPresenter, SetCompletionRestoringPresenter.Parameters>(parameters).Observe();
            return Unit.Nothing;
        }

        private async Task<Unit> ShowAlbumCompletions(SlotoCardsAlbumCompletionBonus[] completionsForRestore)
        {
            if (completionsForRestore == null || !completionsForRestore.Any())
            {
                return Unit.Nothing;
            }

            AlbumCompletedRestoringPresenter.Parameters parameters =
                new AlbumCompletedRestoringPresenter.Parameters(completionsForRestore);

            // Awaits the album child in the same way as the set path, so restore continues only
            // after it finishes.
            await AddChild<AlbumCompletedRestoringPresenter, AlbumCompletedRestoringPresenter.Parameters>(parameters).Observe();
            return Unit.Nothing;
        }

        /// <summary>
        /// Holds the known set and album completions, stored as given and passed unchanged to the
        /// interactor.
        /// </summary>
        public class Parameters
        {
            public AffectedSetCompletionKeyInfo[] KnownSetCompletions { get; }

            public AlbumCompletedKeyInfo[] KnownAlbumCompletions { get; }

            public Parameters(AffectedSetCompletionKeyInfo[] knownSetCompletions, AlbumCompletedKeyInfo[] knownAlbumCompletions)
            {
                KnownSetCompletions = knownSetCompletions;
                KnownAlbumCompletions = knownAlbumCompletions;
            }
        }
    }
}
