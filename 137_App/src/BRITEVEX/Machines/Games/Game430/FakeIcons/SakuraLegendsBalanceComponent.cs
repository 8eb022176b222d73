// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game430.FakeIcons.SakuraLegendsBalanceComponent is used here but not held by this program.
using BRITEVEX;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Contracts.Command;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.TextResources;
using Core.Controllers.Infra.Events;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using System.Diagnostics;
using XLog;

namespace BRITEVEX.Machines.Games.Game430.FakeIcons
{
    public partial class SakuraLegendsBalanceComponent : global::BRITEVEX.Machines.Slots.Components.BalanceComponent
    {
        /// <summary>
        /// Hands the user info service, the balance provider, the bet manager and the command
        /// factory to the balance component base unchanged and in the same order. This declaration
        /// adds no other members, so the base shows and updates the balance. Arguments are not
        /// checked here, and a null one reaches the base as given.
        /// </summary>
        public SakuraLegendsBalanceComponent(IUserInfoService userInfoService, IBalanceProvider balanceProvider, BetManager betManager, ICommandFactory commandFactory) : base(userInfoService, balanceProvider, betManager, commandFactory) { }
    }
}
