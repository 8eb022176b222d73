/*
 * Controller used when the create-and-collect feature flag is off. It creates nothing, but while
 * started it tries to collect an activation welcome bonus each time the user bonuses change.
 */
using BRITEVEX.Contracts.Balance;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.WelcomeBonus.API.Model;

namespace BRITEVEX.WelcomeBonus.Controller
{
    public class WelcomeBonusMonitorController : WelcomeBonusBaseController
    {
        public WelcomeBonusMonitorController(IUserBonusService userBonusService, IBalanceProvider balanceProvider, 
            IWelcomeBonusStateMutator welcomeBonusStateMutator)
            : base(userBonusService, balanceProvider, welcomeBonusStateMutator)
        {
        }

        protected override void OnStart()
        {
            UserBonusService.OnBonusesChanged += OnUserBonusChanged;
        }

        private async void OnUserBonusChanged()
        {
            await CollectWelcomeBonus();
        }

        protected override void OnStop()
        {
            // Detaching in OnStop means bonus changes after stopping no longer trigger collection.
            UserBonusService.OnBonusesChanged -= OnUserBonusChanged;
        }
    }
}
