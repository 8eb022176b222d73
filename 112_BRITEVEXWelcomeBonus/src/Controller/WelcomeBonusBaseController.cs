/*
 * Shared base for both welcome-bonus controllers, holding the step that collects an available
 * activation welcome bonus. Collecting asks the user-bonus service for the bonus, credits the coin
 * reward to the local real balance and records that reward in the shared welcome-bonus state,
 * which WelcomeBonusSettings later reads. The lifecycle overrides here do nothing.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Controllers.Infra;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Extension;
using BRITEVEX.WelcomeBonus.API.Model;

namespace BRITEVEX.WelcomeBonus.Controller
{
    public abstract class WelcomeBonusBaseController : ControllerBase
    {
        private readonly IBalanceProvider _balanceProvider;
        private readonly IWelcomeBonusStateMutator _welcomeBonusStateMutator;
        protected readonly IUserBonusService UserBonusService;

        protected WelcomeBonusBaseController(IUserBonusService userBonusService, IBalanceProvider balanceProvider,
            IWelcomeBonusStateMutator welcomeBonusStateMutator)
        {
            UserBonusService = userBonusService;
            _balanceProvider = balanceProvider;
            _welcomeBonusStateMutator = welcomeBonusStateMutator;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
        }

        protected override void OnDispose()
        {
        }

        protected override void OnStop()
        {
        }
        
        /// <summary>
        /// Returns without any change when the bonus type is unavailable, when no bonus info is
        /// listed, or when the collect response is null or has no SKU unit results. Only the first
        /// listed activation welcome bonus is collected per call.
        /// </summary>
        protected async Task CollectWelcomeBonus()
        {
            if (UserBonusService.IsBonusAvailable(BonusTypeId.ActivationWelcomeBonus))
            {
                var userBonusInfo = UserBonusService.GetBonusesInfo(BonusTypeId.ActivationWelcomeBonus).FirstOrDefault();

                if (userBonusInfo != null)
                {
                    var response = await UserBonusService.Collect(
                        userBonusInfo.BonusId,
                        default(BonusTypeId),
                        userBonusInfo.ReceivedFromNewBonusFrontend);

                    if (response != null && response.SkuUnitResults.Any())
                    {
                        var realBonus = response.GetCoinRewardAmount();
                        // The reward is added to the current real balance, but the state is
                        // overwritten with this reward alone rather than summed with earlier ones.
                        _balanceProvider.Balance.SetRealBalance(_balanceProvider.Balance.RealBalance + realBonus);
                        _welcomeBonusStateMutator.UpdateState(realBonus);
                    }
                }
            }
        }
    }
}
