/*
 * Charges the bet the way the base component does, except on respins that continue an earlier
 * spin.
 */
using System.Linq;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Respin;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.Machines.Games.Game296.Slot
{
    internal class SoaringSpinsRespinBalanceComponent : BalanceComponent
    {
        public SoaringSpinsRespinBalanceComponent(IUserInfoService userInfoService, IBalanceProvider balanceProvider, BetManager betManager, ICommandFactory commandFactory) : base(userInfoService, balanceProvider, betManager, commandFactory)
        {
        }

        protected override void SubstractBet(SpinResponseEx current, SpinResponseEx previous)
        {
            // The bet is subtracted for every non-respin. A respin is charged only when there is
            // no previous response and it has no restored reels. Any other respin is free.
            if (!RespinUtils.IsRespin(current) || (previous == null && !SoaringSpinsUtils.GetExcludedReels(current, Params.SlotColumns).Any()))
            {
                base.SubstractBet(current, previous);
            }
        }
    }
}
