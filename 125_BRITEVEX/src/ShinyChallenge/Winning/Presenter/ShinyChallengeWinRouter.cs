/*
 * Shows win screens and reports whether any was shown. For skins with a milestones header it shows
 * milestone win children one after another while a milestone win is still available. Otherwise it
 * shows at most one plain win child. After a win, unless the presenter was disposed, it runs the
 * wild card command and completes with true. It completes with false when there is nothing to show
 * or the presenter was disposed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using EventBus.Extensions.RemoteApi;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.ShinyChallenge.Common.View.ShinyChallengeSkin.Skins;
using BRITEVEX.ShinyChallenge.Winning.Interactor;
using BRITEVEX.SlotoCardsV2.API.WildCard;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.ShinyChallenge.Winning.Presenter
{
    class ShinyChallengeWinRouter : PresenterBase<bool>
    {
        private readonly IShinyChallengeSkin _skin;
        private readonly IShinyChallengeWinRouterInteractor _interactor;
        private readonly IViewContext _viewContext;
        private readonly GenericCommandProxy _commandProxy;

        public ShinyChallengeWinRouter(
            IShinyChallengeSkin skin,
            IShinyChallengeWinRouterInteractor interactor,
            IViewContext viewContext,
            GenericCommandProxy commandProxy)
        {
            _skin = skin;
            _interactor = interactor;
            _viewContext = viewContext;
            _commandProxy = commandProxy;
        }

        protected override Task OnInitialize()
        {
            // ShowWinPresenter is not awaited here, and Complete receives its bool result unless
            // DisposeToken is cancelled first.
            Observable.FromAsync(ShowWinPresenter)
                .Then(Complete, DisposeToken);

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            /* ignore */
        }

        private async Task<bool> ShowWinPresenter()
        {
            // Milestone supported shiny challenge game
            if (_skin.IsMilestonesHeaderSupported)
            {
                // No new milestone win
                if (!_interactor.IsMilestoneWinAvailable())
                {
                    return false;
                }

                // While there are new milestone wins to show
                while (_interactor.IsMilestoneWinAvailable())
                {
                    // Show milestone win
                    await AddChild<ShinyChallengeMilestoneWinPresenter>().Observe();

                    // Presenter has been disposed. Stop showing
                    if (DisposeToken.IsCancellationRequested)
                    {
                        return false;
                    }
                }
            }
            else
            {
                if (!_interactor.IsWinAvailable())
                {
                    return false;
                }

                await AddChild<ShinyChallengeWinPresenter>().Observe();
            }

            // Presenter has been disposed. Stop
            if (DisposeToken.IsCancellationRequested)
            {
                return false;
            }

            // Show wild card game after every win. New cards doesn't matter here
            await ExecuteShowWildCardGameCommand();

            return true;
        }

        private async Task<object> ExecuteShowWildCardGameCommand()
        {
            // The command is addressed by module and command names and gets the view context,
            // preloaded play mode and an empty list. Awaiting it keeps true from being reported
            // until the command finishes, and its result is dropped.
            return await _commandProxy.Execute("BRITEVEX.SlotoCardsV2", "ShowWildCard", new ShowWildCardContext(
                _viewContext,
                WildCardPlayMode.Preloaded,
                new List<string>()));
        }
    }
}
