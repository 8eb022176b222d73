/*
 * Collects the rewards for several completed sets in a single call. It checks that a batch collect
 * is supported, shows an overlay, collects, adds the collected coins to the local real balance,
 * and then checks the responses. Any failure opens an error popup as a child, and the presenter
 * completes once that popup closes. The overlay is hidden in OnDispose.
 */
using JetBrains.Annotations;
using SF.Common;
using SF.Common.View;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletionBatchCollect.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using System;
using System.Threading.Tasks;
using XLog;
using BRITEVEX.Utility;
using Autofac;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletionBatchCollect.Presenter
{
    internal class SetCompletionBatchCollectPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SetCompletionBatchCollectPresenter));

        [NotNull] private readonly SetCompletionInfo[] _setCompletionInfos;
        [NotNull] private readonly ISetCompletionBatchCollectInteractor _interactor;
        [NotNull] private readonly IOverlay _overlay;
        [NotNull] private readonly IBalanceProvider _balanceProvider;

        public SetCompletionBatchCollectPresenter(
            [NotNull] Parameters parameters,
            [NotNull] ISetCompletionBatchCollectInteractor interactor,
            [NotNull] IOverlay overlay,
            [NotNull] IBalanceProvider balanceProvider)
        {
            // If parameters is null, the array is null, and that null is passed on to the
            // interactor.
            _setCompletionInfos = parameters?.SetCompletionInfos;
            _interactor = interactor;
            _overlay = overlay;
            _balanceProvider = balanceProvider;
        }
        protected override Task OnInitialize()
        {
            // When the service reports that a batch collect is not supported, this returns without
            // showing the overlay or calling Complete.
            var isBatchCollectSupported = _interactor.VerifySetCompletions(_setCompletionInfos);
            if (!isBatchCollectSupported)
            {
                return Task.FromResult(Unit.Nothing);
            }

            _overlay.ShowOverlay();

            // ShowError handles any failure from BatchCollectRewards, including the exception that
            // VerifyCollectResponses throws. Complete runs after the popup closes, or straight
            // after a successful collect.
            Observable.FromAsync(() => BatchCollectRewards())
                      .Catch(ex => ShowError(ex), DisposeToken)
                      .Then(x => Complete(), DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
            _overlay.HideOverlay();
        }

        private async Task<Unit> BatchCollectRewards()
        {
            CollectUserBonusResponse[] collectResponses = await _interactor.BatchCollectRewards(_setCompletionInfos);
            // If the presenter completed while the network call was running, it stops here and
            // leaves the balance untouched.
            if (Completed)
            {
                return Unit.Nothing;
            }

            double collectedCoins = _interactor.GetTotalCollectedCoins(collectResponses);

            // The balance is credited before the responses are checked. Partly successful batches
            // therefore keep their coins and still show the error. For example, with 3 sets and 2
            // responses worth 500 in total, the balance rises by 500 and then the exception is
            // thrown.
            _balanceProvider.Balance.SetRealBalance(_balanceProvider.Balance.RealBalance + collectedCoins);

            _interactor.VerifyCollectResponses(collectResponses, _setCompletionInfos);

            return Unit.Nothing;
        }

        private async Task<Unit> ShowError(Exception e)
        {
            // Registers the batch-specific texts in the child container, then waits until the
            // error popup is observed to finish.
            await AddChild<ErrorPresenter>(b => b.RegisterType<SetCompletionBatchCollectErrorTextsProvider>()
                        .As<BRITEVEX.Viper.Extensions.ErrorHandlingV2.Interactor.IGenericErrorTextsProvider>())
                        .Observe();

            return Unit.Nothing;
        }

        public class Parameters
        {
            public Parameters(SetCompletionInfo[] setCompletionInfos)
            {
                SetCompletionInfos = setCompletionInfos;
            }
            public SetCompletionInfo[] SetCompletionInfos { get; }
        }
    }
}
