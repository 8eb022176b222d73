/*
 * Fetches and collects the low-bet reward bonus and keeps an in-memory flag for whether the
 * purchase popup has been shown. RequestCoins refreshes the user's bonuses and takes the first
 * low-bet reward bonus. It then collects that bonus, drops it from the local list and returns its
 * value. It returns 0 when there is no such bonus or when the collect yields null.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Ext;
using SF.Common.Utils;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using System.Linq;
using Core.Utils;

namespace BRITEVEX.Machines.PlayOnLowBet.Service
{
    public class PlayOnLowBetService : IPlayOnLowBetService
    {
        private readonly IUserBonusService _userBonusService;
        private readonly IExecutionStrategies _executionStrategies;

        /// <summary>
        /// This flag is set only through PurchasePopupShown and is never cleared here, so only a
        /// new instance starts it at false.
        /// </summary>
        private bool _isPurchasePopupShownThisSession;

        public PlayOnLowBetService(IUserBonusService userBonusService, IExecutionStrategies executionStrategies)
        {
            _userBonusService = userBonusService;
            _executionStrategies = executionStrategies;
        }

        public bool IsPurchasePopupShownThisSession => _isPurchasePopupShownThisSession;

        public void PurchasePopupShown()
        {
            _isPurchasePopupShownThisSession = true;
        }

        public async Task<double> RequestCoins()
        {
            var bonus = await GetBonus();
            if (bonus == null)
            {
                return 0;
            }

            var collectResponse = await CollectBonus(bonus);
            if (collectResponse == null)
            {
                return 0;
            }
            
            return bonus.GetBonusValue();
        }

        private async Task<UserBonus> GetBonus()
        {
            // Refresh is awaited first so that the bonus list read next is current.
            await _userBonusService.Refresh();
            var bonuses = _userBonusService.GetBonuses(BonusTypeId.LowBetRewardPopup);
            return bonuses.FirstOrDefault();
        }

        private async Task<CollectUserBonusResponse> CollectBonus(UserBonus bonus)
        {
            var collectedBonus = await
                Exec.AsyncBlock(() => _userBonusService.Collect(bonus.BonusId))
                    .With(func => _executionStrategies.ReturnOnRecoverableException(func, null as CollectUserBonusResponse))
                    .Build();

            if (collectedBonus != null)
            {
                // The bonus is removed locally by the type and id that the collect response
                // reports.
                _userBonusService.RemoveBonus(collectedBonus.BonusType, collectedBonus.BonusId);
            }

            return collectedBonus;
        }
    }
}
