// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.EnchantedOzBalanceComponent is used here but not held by this program.
// Machine 289 puts it in the balance component's place, so it is of that kind.
using System.Diagnostics;
using Core.Controllers.Infra.Events;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.CommonViews.Contracts.Command;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Infra;
using XLog;
using Monosyne.Ext;
using BRITEVEX.TextResources;

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class EnchantedOzBalanceComponent : global::BRITEVEX.Machines.Slots.Components.BalanceComponent
    {
        public EnchantedOzBalanceComponent(IUserInfoService userInfoService, IBalanceProvider balanceProvider, BetManager betManager, ICommandFactory commandFactory)
            : base(userInfoService, balanceProvider, betManager, commandFactory) { }
        public virtual void AddBalanceManually(dynamic progressivePrizePool) { }
    }
}
