/*
 * Shows the challenge-completed popup and fills it according to the reward types the interactor
 * reports: coins get a formatted amount, and wild cards turn on the wild container and set its
 * card count. The collect event is subscribed in the constructor, so clicks are handled from
 * creation onward. A click unsubscribes the handler, plays the coin fly animation and completes
 * the presenter. Errors while filling the view go to a child ErrorPresenter, and completion
 * follows that child.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using Autofac;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using System;
using System.Globalization;
using System.Threading.Tasks;
using BRITEVEX.CoinsFlyAnimation.Api.Command;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.ShinyChallenge.Common.Model;
using BRITEVEX.ShinyChallenge.Winning.Interactor;
using BRITEVEX.ShinyChallenge.Winning.View;

namespace BRITEVEX.ShinyChallenge.Winning.Presenter
{
    internal class ShinyChallengeWinPresenter : PresenterBase
    {
        private readonly IShinyChallengeWinInteractor _winInteractor;
        private readonly IShinyChallengeWinView _winView;
        private readonly IShinyChallengeWinViewEvents _winViewEvents;
        private readonly IViewContext _viewContext;
	    private readonly ICommandFactory _commandFactory;

        public ShinyChallengeWinPresenter(IShinyChallengeWinInteractor winIntercator,
            IShinyChallengeWinView winView, IShinyChallengeWinViewEvents winViewEvents,
            IViewContext viewContext, ICommandFactory commandFactory)
        {
            _winInteractor = winIntercator;
            _winView = winView;
            _viewContext = viewContext;
            _winViewEvents = winViewEvents;
	        _commandFactory = commandFactory;
	        Subscribe();
        }

        protected override Task OnInitialize()
        {
            // The setup observable is returned, so the task from OnInitialize follows it; Catch
            // hands any exception from InitializeView to OnError, with Unit.Nothing as the
            // fallback value.
            return Observable.FromAsync(InitializeView)
                .Catch(OnError, Unit.Nothing, DisposeToken);
        }
        
        private Task<Unit> InitializeView()
        {
            var rewardTypes = _winInteractor.GetRewardTypes();
            // The wild container is reset to off before the loop and switched on only if WildCard
            // appears, so a list without it, or an empty list, leaves it off.
            _winView.SetActiveWildContainer(false);

            foreach (var rewardType in rewardTypes)
            {
                if (rewardType == ShinyChallengeRewardType.Coins)
                {
                    var rewardDouble = _winInteractor.GetCoinsReward();
                    // The "#,0" format with invariant culture rounds to a whole number and groups
                    // thousands with commas, so 1234567.6 becomes "1,234,568" and 0 becomes "0".
                    var reward = rewardDouble.ToString("#,0", CultureInfo.InvariantCulture);
                    _winView.SetCoinsReward(reward);
                }
                else if (rewardType == ShinyChallengeRewardType.WildCard)
                {
                    _winView.SetActiveWildContainer(true);
                    var wildCardBubble = _winInteractor.GetWildCardsCount();
                    _winView.SetWildCardsCount(wildCardBubble);
                }
            }

            ShowPopup();
            return Task.FromResult(Unit.Nothing);
        }

        private void Subscribe()
        {
            _winViewEvents.OnCollectButtonClick	+= OnCollectButtonHandler;
        }

        private void OnCollectButtonHandler()
        {
            // Removing the handler before starting the animation stops repeated clicks or the back
            // key from launching it again.
            Unsubscribe();
            ExecuteShowCoinsCommand(_winView.CoinsAnimationNode)
                .Then(Complete, DisposeToken);
        }

	    private async Task<Unit> ExecuteShowCoinsCommand(ContainerNode containerNode)
	    {
		    return await _commandFactory.Get<IShowCoinsFlyFixedAnimationCommand>().Execute(
			    new CoinsFlyFixedAnimationParameters(containerNode,
				    _winInteractor.GetCoinsReward(),0));
	    }

        private void Unsubscribe()
        {
            _winViewEvents.OnCollectButtonClick	-= OnCollectButtonHandler;
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }
        
        private void ShowPopup()
        {
            _viewContext.Show(_winView, DisposeToken).Then(()=>{Complete();}, DisposeToken);
        }

	    private void OnError(Exception ex)
	    {
		    AddChild<ErrorPresenter, Exception>(ex).Observe().Then(() => { Complete(); }, DisposeToken);
	    }
    }
}
