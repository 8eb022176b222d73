/*
 * Runs a CashLink jackpot minigame on the server and shows its win. On start, the cashlink_win
 * assets begin loading in the background. PlayMinigame then awaits the create-game task passed in
 * Parameters and calls the play endpoint, both behind a locked view context and an overlay, with a
 * retry when there is no internet. ShowPopup waits for the assets, shows the win popup, adds the
 * win to the local real balance and completes with the amount; an AppException from these steps is
 * logged instead of completing.
 */
using System.Threading.Tasks;
using Core;
using Core.Utils;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Jackpot.API.Api;
using BRITEVEX.Jackpot.API.Dto;
using BRITEVEX.Jackpot.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.Jackpot.Controller
{
    public class CashLinkWinPopupController : UIControllerWithResultBase<double>
    {
        private readonly Task<JackpotCreateMinigameResponse> _createGameTask;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IBalanceProvider _balanceProvider;
        private readonly IJackpotMinigameApi _jackpotMinigameApi;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private static readonly Logger Log = LogManager.Default.GetLogger(typeof(CashLinkWinPopupController).Name);

        public CashLinkWinPopupController(
            Parameters parameters,
            UIFactory uiFactory,
            IExecutionStrategies executionStrategies,
            IOverlayFactory overlayFactory,
            IBalanceProvider balanceProvider,
            IJackpotMinigameApi jackpotMinigameApi,
            IRemoteAssetsHandler assetsHandler) : base(uiFactory, overlayFactory)
        {
            _createGameTask = parameters.CreateGameTask;
            _executionStrategies = executionStrategies;
            _balanceProvider = balanceProvider;
            _jackpotMinigameApi =  jackpotMinigameApi;
            _assetsHandler = assetsHandler;
        }

        protected override void OnInitialize()
        {
        }
        protected override async void OnStart()
        {
            // Requested without awaiting so loading overlaps the network calls; ShowPopup waits
            // for it later.
            _assetsHandler.RequestResources("cashlink_win");
            try
            {
                var winAmount = await PlayMinigame();
                if (IsControllerAlive)
                {
                    await ShowPopup(winAmount);
                }
            }
            catch (AppException ex)
            {
                Log.Error("Error occured on cash link win", ex);
            }
        }
        protected override void OnStop()
        {
        }
        protected override void OnDispose()
        {
        }

        private async Task<double> PlayMinigame()
        {
            var result = 0d;
            // The lock and the overlay are held for both requests and released by the using blocks
            // even when a request throws.
            using (var context = await ViewContext.Lock(StopToken))
            using (OverlayFactory.Show(context))
            {
                // The create-game task was started by the caller; awaiting it here under the retry
                // strategy makes its Result available to the lines below.
                await Exec
                    .AsyncBlock(() => _createGameTask)
                    .With(func => _executionStrategies.RetryIfNoInternetWithPopup<JackpotCreateMinigameResponse>(func, ViewContext, null, StopToken))
                    .Build();

                if (IsControllerAlive)
                {
                    var response = await Exec
                        .AsyncBlock(() => _jackpotMinigameApi.PlayMinigame(_createGameTask.Result.mini_game_id, _createGameTask.Result.mini_game.version))
                        .With(func => _executionStrategies.RetryIfNoInternetWithPopup(func, ViewContext, null, StopToken))
                        .Build();

                    // The result stays 0 when the controller stopped before playing.
                    result = response.Data.win_amount;
                }
            }
            return result;
        }

        private async Task ShowPopup(double winAmount)
        {
            var success = await _assetsHandler.WaitWithOverlay("cashlink_win", StopToken, ViewContext, OverlayFactory);
            if (IsControllerAlive & success)
            {
                // Awaits until the win popup is closed before the balance is touched.
                await this.CreateAndShowPopup<Unit, CashLinkWinPopupController, AbstractNode>(() => UIFactory.CreateAndInitialize<CashLinkWinPopup>().WithData(DetectCashLinkJackpotType(_createGameTask.Result.mini_game), winAmount));
                if (IsControllerAlive)
                {
                    // Updates the client-side balance by adding the win, so 1,000 plus a 250 win
                    // gives 1,250.
                    _balanceProvider.Balance.SetRealBalance(_balanceProvider.Balance.RealBalance + winAmount);
                    Complete(winAmount);
                }
            }
        }

        private static CashLinkJackpotType DetectCashLinkJackpotType(JackpotMinigame minigame)
        {
            // Reads the value of the first option of the first step and truncates it to int before
            // the cast, so 2.0 becomes the enum member with value 2; an empty steps or options
            // list throws.
            return (CashLinkJackpotType)(int)minigame.steps[0].options[0].value;
        }

        public struct Parameters
        {
            /// <summary>
            /// A task the caller has already started; this controller only awaits it and reads its
            /// Result.
            /// </summary>
            public Task<JackpotCreateMinigameResponse> CreateGameTask;
        }
    }
}
