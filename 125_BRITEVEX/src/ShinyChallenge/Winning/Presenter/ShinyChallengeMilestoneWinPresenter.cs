/*
 * Drives the milestone reward popup. On initialization it reads the coin reward, the prize image
 * url, the last-milestone flag and the milestone points from the interactor and pushes them into
 * the view, or skips the popup when there is nothing to show. A collect click, raised by either
 * view button or the back key, unsubscribes the handler, plays the coin fly animation into the
 * view's coin node, has the interactor acquire the milestone and then completes the presenter.
 * Failures while filling the view go to a child ErrorPresenter, and the presenter completes once
 * that child finishes.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using SF.Common.Utils;
using Autofac;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using System;
using System.Threading.Tasks;
using BRITEVEX.CoinsFlyAnimation.Api.Command;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.ShinyChallenge.Winning.Interactor;
using BRITEVEX.ShinyChallenge.Winning.View;

namespace BRITEVEX.ShinyChallenge.Winning.Presenter
{
    internal class ShinyChallengeMilestoneWinPresenter : PresenterBase
    {
        private readonly IShinyChallengeMilestoneWinInteractor _interactor;
        private readonly IShinyChallengeWinViewEvents _winViewEvents;
        private readonly IViewContext _viewContext;
        private readonly IShinyChallengeMilestoneWinView _view;
        private readonly ICommandFactory _commandFactory;

        public ShinyChallengeMilestoneWinPresenter(IShinyChallengeWinViewEvents winViewEvents,
            IViewContext viewContext, ICommandFactory commandFactory, IShinyChallengeMilestoneWinInteractor interactor,
            IShinyChallengeMilestoneWinView view)
        {
            _winViewEvents = winViewEvents;
            _viewContext = viewContext;
            _commandFactory = commandFactory;
            _interactor = interactor;
            _view = view;
        }

        #region Overrides of PresenterBase

        protected override Task OnInitialize()
        {
            // The setup observable is not returned, so OnInitialize hands back a completed task
            // whether or not setup has finished; an exception from InitializeView is caught here
            // and passed to OnError instead of reaching the caller.
            Observable.FromAsync(InitializeView)
                .Catch(OnError, Unit.Nothing, DisposeToken);
            Subscribe();
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }

        #endregion

        private Task<Unit> InitializeView()
        {
            var reward = _interactor.GetCoinsReward();
            var url = _interactor.GetPrizeUrl();
            // When there is no prize url and coins round to zero, the milestone is acquired and the
            // presenter completes without filling or showing the popup.
            if (!string.IsNullOrEmpty(url) == false && reward.IsInsignificant(0.01))
            {
                AcquireMilestone();
                Complete();
                return Task.FromResult(Unit.Nothing);
            }

            _view.SetCoinsReward(reward.ToCommaSeparatedString());
            if(!string.IsNullOrEmpty(url))
            {
                _view.SetExtraRewardImage(url);
                _view.SetExtraRewardEnable(true);
            }
            // The flag is inverted: on the last milestone the title is switched to its
            // withoutMilestone state, and otherwise to withMilestone.
            _view.SetMilestoneCompleteEnable(!_interactor.IsLastMilestone());
            _view.SetCardsCollected(_interactor.GetMilestonePoints());

            ShowPopup();
            return Task.FromResult(Unit.Nothing);
        }

        private void ShowPopup()
        {
            _viewContext.Show(_view, DisposeToken).Then(Complete, DisposeToken);
        }

        private void Subscribe()
        {
            _winViewEvents.OnCollectButtonClick += OnCollectButtonHandler;
        }

        private void Unsubscribe()
        {
            _winViewEvents.OnCollectButtonClick -= OnCollectButtonHandler;
        }

        private void OnCollectButtonHandler()
        {
            // Unsubscribing first means a later click from the other button or the back key cannot
            // start a second animation and acquisition.
            Unsubscribe();
            ExecuteShowCoinsCommand(_view.CoinsAnimationNode)
                .Then(AcquireMilestone, DisposeToken)
                .Then(Complete, DisposeToken);
        }

        private async Task<Unit> ExecuteShowCoinsCommand(ContainerNode containerNode)
        {
            // The coin amount is read from the interactor again at click time; the value fetched
            // in InitializeView is not reused.
            return await _commandFactory.Get<IShowCoinsFlyFixedAnimationCommand>().Execute(
                new CoinsFlyFixedAnimationParameters(containerNode,
                    _interactor.GetCoinsReward(),0));
        }

        /// <summary>
        /// Wrapped as Task&lt;Unit&gt; so it can sit in the Then chain between the animation and
        /// Complete.
        /// </summary>
        private Task<Unit> AcquireMilestone()
        {
            _interactor.AcquireMilestone();
            return Task.FromResult(Unit.Nothing);
        }

        private void OnError(Exception ex)
        {
            // The error presenter is added as a child, and this presenter completes only after
            // that child's result is observed.
            AddChild<ErrorPresenter, Exception>(ex).Observe().Then(Complete, DisposeToken);
        }
    }
}
