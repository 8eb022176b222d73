// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Composite.RespinsBalanceComponent is used here but not held by this program.
// Machines 492 and 518 put it in the feature bet balance's place, so it is of that kind.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Composite
{
    public partial class RespinsBalanceComponent : global::BRITEVEX.Machines.Slots.Components.FeatureBet.FeatureBetBalanceComponent
    {
        public RespinsBalanceComponent(global::BRITEVEX.Contracts.UserInfo.IUserInfoService userInfoService, global::BRITEVEX.Contracts.Balance.IBalanceProvider balanceProvider, global::BRITEVEX.Machines.BetManager betManager, global::BRITEVEX.AutofacExtensions.Factories.ICommandFactory commandFactory, global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBet compositeTotalBet)
            : base(userInfoService, balanceProvider, betManager, commandFactory, compositeTotalBet) { }
    }
}
