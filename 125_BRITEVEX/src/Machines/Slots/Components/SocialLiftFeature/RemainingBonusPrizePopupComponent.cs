/*
 * On the AddInitAnimationsEvent event, refreshes the user's bonuses and, when any exist for the
 * configured reward id, shows a popup with their summed coin reward. If the player answers Yes,
 * the bonuses are collected one after another, and each collected amount is added to the real
 * balance. After every await the flow checks IsControllerAlive and stops once the controller is
 * gone, so nothing reaches the popup or the balance after that.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using SF.Common;
using SF.Common.UI;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Machines.Slots.Components.Infra.Interfaces;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Extension;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using SF.Common.Utils;

namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature
{
    public class RemainingBonusPrizePopupComponent : SlotComponentBase
    {
        private readonly SocialBonusConfigComponent _socialBonusConfig;
        private readonly IUserBonusService _userBonusService;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IBalance _balance;
        private readonly IObservableViewContext _observableViewContext;

        public RemainingBonusPrizePopupComponent(
            SocialBonusConfigComponent socialBonusConfig,
            IUserBonusService userBonusService,
            IExecutionStrategies executionStrategies,
            IBalance balance,
            IObservableViewContext observableViewContext)
        {
            _socialBonusConfig = socialBonusConfig;
            _userBonusService = userBonusService;
            _executionStrategies = executionStrategies;
            _balance = balance;
            _observableViewContext = observableViewContext;
        }

        protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "AddInitAnimationsEvent"))
            {
                // Started without awaiting (async void), so the event goes on to the base handler
                // at once while the flow runs.
                RemainingBonusPrizeFlow();
            }

            return base.HandleEvent(e);
        }

        private async void RemainingBonusPrizeFlow()
        {
            await _userBonusService.Refresh();
            if (!IsControllerAlive)
            {
                return;
            }

            // ToList enumerates once, so the popup total and the collect loop work on the same
            // bonuses.
            var availablePrizes = _userBonusService.GetBonusesInfo(_socialBonusConfig.RewardId).ToList();

            var any = availablePrizes.Any();

            if (any)
            {
                await ShowRemainingBonusPrizePopup(availablePrizes);
            }
        }

        private async Task ShowRemainingBonusPrizePopup(System.Collections.Generic.IReadOnlyCollection<UserBonus> bonuses)
        {
            var popup = await MachinesUIFactory.CreateAndInitializeAsync<RemainingBonusPrizePopup>();
            if (!IsControllerAlive)
            {
                return;
            }

            // Example: bonuses worth 100 and 250 coins show 350.
            popup.WithData(bonuses.Sum(prize => prize.GetCoinRewardAmount()));
            var result = await this.ShowPopup(popup, _observableViewContext.ViewContext);
            if (!IsControllerAlive)
            {
                return;
            }
            
            // A null result or a No answer collects nothing.
            if (result != null && result.Result == YesNoPopupResult.Yes)
            {
                foreach (var userBonus in bonuses)
                {
                    // A true return means the controller died during a collect, which ends the
                    // loop. A failed collect returns false, so the remaining bonuses are still
                    // tried.
                    if (await CollectSocialLiftBonusReward(userBonus))
                    {
                        break;
                    }
                }
            }
        }

        private async Task<bool> CollectSocialLiftBonusReward(UserBonus bonus)
        {
            // Recoverable exceptions from Collect become default(CollectUserBonusResponse), which
            // the null check below treats as a failed collect with no balance change.
            var bonusResult = await Exec.AsyncBlock(() => _userBonusService.Collect(bonus.BonusId, _socialBonusConfig.RewardId, true))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, default(CollectUserBonusResponse))).Build();

            if (!IsControllerAlive)
            {
                // True ends the caller's loop.
                return true;
            }
            
            if (bonusResult != null)
            {
                var reward = bonusResult.GetCoinRewardAmount();
                // Example: a real balance of 1000 and a reward of 250 sets 1250 and passes 250 as
                // the second argument, then DecreaseDelta(250) follows.
                _balance.SetRealBalanceSilent(_balance.RealBalance + reward, reward);
                _balance.DecreaseDelta(reward);
            }

            return false;
        }
    }
}
