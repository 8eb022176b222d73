/*
 * Extends the balance component so that a spin whose view reels show the progress trigger does not
 * credit its win through the normal path. The win can instead be added with AddBalanceManually or
 * with an action from BuildAddBalanceAction. The trigger test reads the static IconIndex and
 * IconSize last set by a ProgressPanelConstants constructor.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Core.Controllers.Infra;
using Monosyne.Actions.Interval;
using Monosyne.Logging;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.UserInfo;
using SM.Json;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Balance;
using BRITEVEX.Machines.Slots.Games.Common;
using Monosyne.Ext;
using Monosyne.Actions;
using ReelsEngine.BaseGame.StateMachine.States;
using SabreTooth.ObjectPooling;

namespace BRITEVEX.Machines.Slots.Components.ProgressPanel
{
    class ProgressPaneldBalanceComponent : BalanceComponent
    {
        public ProgressPaneldBalanceComponent(IUserInfoService userInfoService, IBalanceProvider balanceProvider, BetManager betManager, ICommandFactory commandFactory)
            : base(userInfoService, balanceProvider, betManager, commandFactory)
        {
        }

        public void AddBalanceManually(double amount)
        {
            AddBalance(amount);
        }

        protected override void AddBalance(SpinResponseEx current, SpinResponseEx previous)
        {
            // With IconSize above 1, a reel triggers only when it holds exactly IconSize copies of
            // IconIndex. For example, with IconSize 3 and IconIndex 7, [7,7,7,2] triggers and
            // [7,7,2,2] does not. Otherwise one copy on any reel is enough.
            if (current.ViewReels.Any(reel =>
            {
                if (ProgressPanelConstants.IconSize > 1)
                    return ProgressPanelConstants.IconSize == reel.Count(iconIndex => iconIndex == ProgressPanelConstants.IconIndex);

                return IsTriggerSingleIconOnReel(reel);
            }))
                return;

            AddBalance(current.WinAmount);
        }

        protected virtual bool IsTriggerSingleIconOnReel(List<int> reel)
        {
            return reel.Contains(ProgressPanelConstants.IconIndex);
        }

        public AbstractIntervalAction BuildAddBalanceAction(SpinResponseEx response)
        {
            // The lambda reads response.WinAmount when the action runs, not when it is built.
            return new FuncIntervalAction(() => AddBalance(response.WinAmount), false);
        }
    }
}
