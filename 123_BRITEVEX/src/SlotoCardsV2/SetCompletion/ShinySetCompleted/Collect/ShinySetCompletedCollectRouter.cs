/*
 * Runs the single-set collect presenter as a child and then checks through the command proxy
 * whether any shiny sets have become unlocked. If some have, it first plays the set-completed
 * transition on the component and then shows the unlocked shiny sets inside a locked child view
 * context. A failure in any of these steps also ends with Complete.
 */
using JetBrains.Annotations;
using SF.Common;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Progression.UI.Presenters.Interactors;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletionCollect.Presenter;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Common;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Common.Component.Collect;
using BRITEVEX.SlotoCardsV2.UnlockShinySets.Api;
using BRITEVEX.SlotoCardsV2.UnlockShinySets.Api.Model;
using BRITEVEX.SlotoCardsV2.UnlockShinySets.Api.Parameters;
using BRITEVEX.SlotoCardsV2.UnlockShinySets.Api.Result;
using BRITEVEX.Viper;
using Monosyne;
using System;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Collect
{
    internal class ShinySetCompletedCollectRouter : PresenterBase
    {
        [NotNull] private readonly SetCompletionInfo _setCompletionInfo;

        [NotNull] private readonly IViewContext _viewContext;

        [NotNull] private readonly IShinySetCompletedCollect _setCompletedCollect;

        [NotNull] private readonly GenericCommandProxy _commandProxy;

        public ShinySetCompletedCollectRouter(
            [NotNull] SetCompletionInfo setCompletionInfo,
            [NotNull] IViewContext viewContext,
            [NotNull] IShinySetCompletedCollect setCompletedCollect,
            [NotNull] GenericCommandProxy commandProxy)
        {
            _setCompletionInfo = setCompletionInfo;
            _viewContext = viewContext;
            _setCompletedCollect = setCompletedCollect;
            _commandProxy = commandProxy;
        }

        protected override Task OnInitialize()
        {
            // Collect returns Unit.Nothing whatever the child's result was, so the unlock check
            // runs even when no reward was collected. The Catch comes last, so a failure anywhere
            // in the chain still completes this presenter.
            Observable.FromAsync(() => Collect())
                      .Then(x => UnlockedShinySetsFlow(), DisposeToken)
                      .Then(Complete, DisposeToken)
                      .Catch<Unit>(_ => Complete(), Unit.Nothing, DisposeToken);
            
            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        private async Task<Unit> Collect()
        {
            // Takes the coin animation target from the component, so the coins fly to its node.
            var parameters = new SetCompletionCollectPresenter.Parameters(
                _setCompletionInfo,
                _setCompletedCollect.CoinsTarget);
            await AddChild<SetCompletionCollectPresenter, SetCompletionCollectPresenter.Parameters>(parameters).Observe();

            return Unit.Nothing;
        }

        private async Task<Unit> UnlockedShinySetsFlow()
        {
            // Called with a null argument. HasUnlockedShinySets in the result decides whether
            // anything else is done.
            var result = await _commandProxy.Execute<CheckUnlockedShinySetsResult, object>(
                "BRITEVEX.SlotoCardsV2.UnlockShinySets",
                "CheckUnlockedShinySets",
                null);

            if (!result.HasUnlockedShinySets)
            {
                return Unit.Nothing;
            }
            
            // The unlocked shiny sets are shown only after the set-completed transition has
            // finished.
            await _setCompletedCollect.TransitionSetCompleted()
                .Then(x => ShowUnlockedShinySets(), DisposeToken);

            return Unit.Nothing;
        }

        private async Task<Unit> ShowUnlockedShinySets()
        {
            // The using declaration keeps the child context locked until the show command finishes
            // and this method returns. The lock's Id tells the show command where to display.
            using var lockedContext = await _viewContext.CreateChild().Lock();
            
            var param = new UnlockShinySetsShowParameters(
                lockedContext.Id,
                UnlockShinySetsShowMode.UnlockedShinySets);

            await _commandProxy.Execute(
                "BRITEVEX.SlotoCardsV2.UnlockShinySets",
                "ShowUnlockedShinySets",
                param);
            
            return Unit.Nothing;
        }
    }
}
