// Stand-in: machine 002's own manual balance component is not in the tree; the plain balance component.
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Machines.Slots.Components;
using SF.Common.Utils;

namespace BRITEVEX.Machines.Slots.Games.Common.ManualBalance
{
    public class ManualBalanceComponent : BalanceComponent
    {
        public ManualBalanceComponent(IUserInfoService userInfoService, IBalanceProvider balanceProvider, BetManager betManager, ICommandFactory commandFactory)
            : base(userInfoService, balanceProvider, betManager, commandFactory)
        {
        }
    }
}
