// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.CashSlotsBalanceComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features
{
    public partial class CashSlotsBalanceComponent : global::BRITEVEX.Machines.Slots.Components.BalanceComponent
    {
        public CashSlotsBalanceComponent(global::BRITEVEX.Contracts.UserInfo.IUserInfoService userInfoService, global::BRITEVEX.Contracts.Balance.IBalanceProvider balanceProvider, global::BRITEVEX.Machines.BetManager betManager, global::BRITEVEX.AutofacExtensions.Factories.ICommandFactory commandFactory) : base(userInfoService, balanceProvider, betManager, commandFactory) { }
    }
}
