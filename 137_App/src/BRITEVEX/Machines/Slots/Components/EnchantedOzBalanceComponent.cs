// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.EnchantedOzBalanceComponent is used here but not held by this program.
// Machine 289 puts it in the balance component's place, so it is of that kind.
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.UserInfo;

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class EnchantedOzBalanceComponent : global::BRITEVEX.Machines.Slots.Components.BalanceComponent
    {
        public EnchantedOzBalanceComponent(IUserInfoService userInfoService, IBalanceProvider balanceProvider, BetManager betManager, ICommandFactory commandFactory)
            : base(userInfoService, balanceProvider, betManager, commandFactory) { }
        public virtual void AddBalanceManually(dynamic progressivePrizePool) { }
    }
}
