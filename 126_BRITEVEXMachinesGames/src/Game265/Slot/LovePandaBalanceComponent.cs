/*
 * Uses the standard balance handling for win events, with one exception: the win reported when
 * bonus number 1 ends is not applied here.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Events;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Contracts.Balance;

namespace BRITEVEX.Machines.Games.Game265.Slot
{
    internal class LovePandaBalanceComponent : BalanceComponent
    {
        public LovePandaBalanceComponent(IUserInfoService userInfoService, IBalanceProvider balanceProvider, BetManager betManager, ICommandFactory commandFactory) : base(userInfoService, balanceProvider, betManager, commandFactory)
        {
        }

        protected override void ProcessWinAmountEvent(WinAmountEvent e)
        {
            // Both conditions must hold. Other win events, and bonus endings with any other
            // BonusNumber, still reach the base implementation. The end-bonus handler turns a room
            // 1 result into extra free spins rather than a balance win.
            if (e is BonusGameEndedEvent && StateMachine.Bonus.CurrentResponse.BonusNumber == 1)
            {
                return;
            }

            base.ProcessWinAmountEvent(e);
        }
    }
}
