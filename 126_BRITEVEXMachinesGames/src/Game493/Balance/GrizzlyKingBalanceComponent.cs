/*
 * Charges the bet only for regular spins that are not respins; all other spins leave the balance
 * untouched, and the deduction itself is the feature-bet base class's.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FeatureBet;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;

namespace BRITEVEX.Machines.Games.Game493.Balance
{
    internal class GrizzlyKingBalanceComponent : FeatureBetBalanceComponent
    {
        public GrizzlyKingBalanceComponent(IUserInfoService userInfoService, IBalanceProvider balanceProvider, BetManager betManager, ICommandFactory commandFactory, ICompositeTotalBet compositeTotalBet) : base(userInfoService, balanceProvider, betManager, commandFactory, compositeTotalBet)
        {
        }

        /// <summary>
        /// Both conditions must hold: a regular spin flagged as a respin skips the deduction, as
        /// does any non-regular spin.
        /// </summary>
        protected override void SubstractBet(SpinResponseEx current, SpinResponseEx previous)
        {
            if (current.Spin.WasRegularSpin && !current.Respin.WasRespin)
            {
                base.SubstractBet(current, previous);
            }
        }
    }
}
