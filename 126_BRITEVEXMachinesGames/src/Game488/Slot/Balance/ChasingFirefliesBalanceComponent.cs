/*
 * Changes balance crediting for this game. On a spin flagged WasFreeSpinsLastRound, the base
 * AddBalance is skipped and the win is settled by the free spins animation component, which
 * decreases the balance delta or refreshes the balance.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FeatureBet;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;

namespace BRITEVEX.Machines.Games.Game488.Slot.Balance
{
    public class ChasingFirefliesBalanceComponent : FeatureBetBalanceComponent
    {
        public ChasingFirefliesBalanceComponent(
            IUserInfoService userInfoService,
            IBalanceProvider balanceProvider,
            BetManager betManager,
            ICommandFactory commandFactory,
            ICompositeTotalBet compositeTotalBet)
            : base(userInfoService, balanceProvider, betManager, commandFactory, compositeTotalBet)
        {
        }

        protected override void AddBalance(SpinResponseEx current, SpinResponseEx previous)
        {
            // Every other spin is credited by the base component as usual.
            if (!current.Spin.WasFreeSpinsLastRound)
            {
                base.AddBalance(current, previous);
            }
        }
    }
}
