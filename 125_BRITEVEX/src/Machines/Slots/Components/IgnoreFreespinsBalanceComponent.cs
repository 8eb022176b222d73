/*
 * Behaves like BalanceComponent except that AddBalance drops the amount while
 * SlotState.IsFreespins is true, so amounts added during free spins never reach the base balance
 * logic.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.UserInfo;

namespace BRITEVEX.Machines.Slots.Components
{
    class IgnoreFreespinsBalanceComponent : BalanceComponent
    {
        public IgnoreFreespinsBalanceComponent(IUserInfoService userInfoService, IBalanceProvider balanceProvider,
            BetManager betManager, ICommandFactory commandFactory) : base(userInfoService, balanceProvider, betManager,
            commandFactory)
        {
        }

        protected override void AddBalance(double amount)
        {
            if (!GameEnvironment.SlotState.IsFreespins)
            {
                base.AddBalance(amount);
            }
        }
    }
}
