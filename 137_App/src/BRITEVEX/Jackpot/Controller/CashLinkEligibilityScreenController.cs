using System;
using Core;
using EventBus;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.API.Parameters;
using BRITEVEX.Jackpot.Extensions;
using BRITEVEX.Jackpot.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Jackpot.Controller
{
    /// <summary>
    /// The CashLink jackpot's eligibility screen, as the regular one: once the CashLink selection assets are in, the
    /// CashLink popup offers the screen's bets against the jackpot's pools and the player's max bet; the bet picked
    /// starts the game (and the mini-game's resources load), closing it cancels; without the assets the game starts
    /// with no bet chosen.
    /// </summary>
    public class CashLinkEligibilityScreenController : EligibilityScreenControllerBase
    {
        private readonly IEventBusService _eventBusService;

        public CashLinkEligibilityScreenController(UIFactory uiFactory, IOverlayFactory overlayFactory, IUserInfoProvider userInfoProvider,
            JackpotRepository jackpotRepository, SlotomaniaAnalytics analytics, IRemoteAssetsHandler remoteAssetsHandler,
            IEventBusService eventBusService)
            : base(uiFactory, overlayFactory, userInfoProvider, jackpotRepository, analytics, remoteAssetsHandler, eventBusService)
        {
            _eventBusService = eventBusService;
        }

        protected override async void ShowEligibilityScreen(double maxTotalBet)
        {
            bool dataReady;
            using (var lockContext = await ViewContext.Lock(StopToken))
            using (OverlayFactory.Show(lockContext))
                dataReady = await RemoteAssetsHandler.WaitWithCancellation(JackpotRemoteAssetsTag.CashLinkSelection, StopToken);

            if (!dataReady)
            {
                StartMinigameResourcesLoading();
                Complete(JackpotGame != null ? new JackpotStartGameParams(JackpotGame.Jackpot.Id, null) : new JackpotStartGameParams(-1, null));
                return;
            }

            var bets = (double[])EligibilityScreen.bets.Clone();
            Array.Sort(bets);
            OperationResult<EligibilityResult> result = await this.CreateAndShowPopup(OverlayFactory, () =>
                UIFactory.CreateAndInitialize<CashLinkJackpotPopup>()
                    .WithData(bets, JackpotGame.Jackpot.Pools, maxTotalBet, GameModel.IsEvteriaClub));

            if (result.IsCompleted)
            {
                StartMinigameResourcesLoading();
                Complete(new JackpotStartGameParams(JackpotGame.Jackpot.Id, result.Result.TotalBet, result.Result.Status));
            }
            else
            {
                Cancel();
            }

            _eventBusService.PublishSimple("BRITEVEX.Jackpots", "EligibilityPopupClosed");
        }
    }
}
