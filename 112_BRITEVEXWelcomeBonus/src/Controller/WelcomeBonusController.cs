/*
 * Controller used when the create-and-collect feature flag is on. On start it runs a background
 * check: if the gamer setting says the welcome bonus is not yet collected, it asks the service to
 * create the bonus, refreshes the user bonuses and collects through the base class. It then stores
 * in the gamer setting whether the bonus counts as done.
 */
using System;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.WelcomeBonus.API.Model;
using BRITEVEX.WelcomeBonus.Service;

namespace BRITEVEX.WelcomeBonus.Controller
{
    public class WelcomeBonusController : WelcomeBonusBaseController
    {
        private readonly IWelcomeBonusService _welcomeBonusService;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IGamerSettings _gamerSettings;

        public WelcomeBonusController(
            IUserBonusService userBonusService,
            IBalanceProvider balanceProvider,
            IWelcomeBonusService welcomeBonusService,
            IExecutionStrategies executionStrategies,
            IGamerSettings gameSettings,
            IWelcomeBonusStateMutator welcomeBonusStateMutator)
			: base(userBonusService, balanceProvider, welcomeBonusStateMutator)
        {
            _welcomeBonusService = welcomeBonusService;
            _executionStrategies = executionStrategies;
            _gamerSettings = gameSettings;
        }

        protected override async void OnStart()
        {
            // The check runs on a thread-pool task, so OnStart returns without waiting for the
            // server calls.
            Task.Run(CheckWelcomeBonus);
        }

        private async void CheckWelcomeBonus()
        {
            if (!_gamerSettings.WelcomeBonusCollected)
            {
                // CreateAndCollectWelcomeBonus returns true whenever it finishes, so a false
                // result here comes from the ReturnOnException strategy, which is given false as
                // its value for AppException.
                var welcomeBonusCollected = await
                    Exec
                        .AsyncBlock(() => CreateAndCollectWelcomeBonus())
                        .With(func => _executionStrategies.ReturnOnException<AppException, bool>(func, false))
                        .Build();

                if (!welcomeBonusCollected)
                {
                    try
                    {
                        // When collection failed, the bonus still counts as done if the server
                        // reports the user as not eligible. If the eligibility call throws, false
                        // is stored, so a later start passes the guard again.
                        welcomeBonusCollected = !await _welcomeBonusService.IsWelcomeBonusEligible();
                    }
                    catch (Exception)
                    {
                        welcomeBonusCollected = false;
                    }
                }

                _gamerSettings.WelcomeBonusCollected.Value = welcomeBonusCollected;
            }
        }

        private async Task<bool> CreateAndCollectWelcomeBonus()
        {
            // Refresh must follow creation so the new bonus is listed before CollectWelcomeBonus
            // looks for it.
            await _welcomeBonusService.CreateWelcomeBonus();
            
            await UserBonusService.Refresh();
            await CollectWelcomeBonus();

            return true;
        }
    }
}
