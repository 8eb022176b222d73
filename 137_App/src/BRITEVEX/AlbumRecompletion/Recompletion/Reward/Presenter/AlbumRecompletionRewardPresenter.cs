/*
 * Shows the reward popup with its art, starts the coin count and, once the modal's task finishes,
 * applies the stored balance and completes. Pressing collect only cancels the view; the balance
 * change happens in Collect, which the chain runs after the modal. On an error, an error child is
 * shown and the presenter completes with the balance left as it was.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.AlbumRecompletion.Recompletion.ErrorHandling;
using BRITEVEX.AlbumRecompletion.Recompletion.Reward.Interactor;
using BRITEVEX.AlbumRecompletion.Recompletion.Reward.View;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Viper;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Reward.Presenter
{
    /// <summary>
    /// The recompletion reward: the coins count up; collecting credits them to the balance and ends the flow.
    /// </summary>
    internal class AlbumRecompletionRewardPresenter : PresenterBase
    {
        private readonly IAlbumRecompletionRewardInteractor _interactor;
        private readonly IAlbumRecompletionRewardView _view;
        private readonly IAlbumRecompletionRewardAnimator _animator;
        private readonly IBalance _balance;
        private readonly IViewContext _viewContext;

        public AlbumRecompletionRewardPresenter(IAlbumRecompletionRewardInteractor interactor,
            IAlbumRecompletionRewardView view,
            IAlbumRecompletionRewardAnimator animator,
            IBalance balance,
            IViewContext viewContext)
        {
            _interactor = interactor;
            _view = view;
            _animator = animator;
            _balance = balance;
            _viewContext = viewContext.CreateChild();
        }

        protected override Task OnInitialize()
        {
            _view.CollectClicked += OnCollectClicked;

            return Observable.FromAsync(ApplyUrls)
                .Then(() =>
                {
                    var shown = _viewContext.ShowModal(_view, DisposeToken);
                    // The count runs on the dispose token and is not awaited. The reward is cast
                    // to long, which cuts any fraction, so 250.9 counts to 250.
                    _animator.Animate((long)_interactor.CoinsReward, DisposeToken);
                    return shown;
                })
                .Then(Collect, DisposeToken)
                .Catch(OnException, DisposeToken);
        }

        protected override void OnDispose()
        {
            _view.CollectClicked -= OnCollectClicked;
            _viewContext.Dispose();
        }

        private async Task<Unit> ApplyUrls()
        {
            // The URLs go to the view as given; the view itself switches the picture and title to
            // their default state when a URL is null or empty.
            _view.SetContentUrl(await _interactor.GetRecompletionContentUrl());
            _view.SetTitleUrl(await _interactor.GetRecompletionTitleUrl());
            _view.SetRewardTitleUrl(await _interactor.GetRewardTitleUrl());
            return Unit.Nothing;
        }

        private void OnCollectClicked()
        {
            _view.Cancel();
        }

        private void Collect()
        {
            // The balance becomes the value stored at recompletion, that is, the balance at that
            // time plus the coins; UpdateBalance follows.
            _balance.SetRealBalanceSilent(_interactor.RealBalance);
            _balance.UpdateBalance();
            Complete();
        }

        private Task<Unit> OnException(Exception e)
        {
            // The error child is shown first, and the presenter completes once it finishes,
            // without touching the balance.
            return AddChild<AlbumRecompletionErrorPresenter>()
                .Observe()
                .Then(Complete, DisposeToken);
        }
    }
}
