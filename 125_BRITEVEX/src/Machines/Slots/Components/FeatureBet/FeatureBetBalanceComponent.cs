/*
 * Balance component whose DecreaseBalance override charges the composite total bet. It takes the
 * amount from ICompositeTotalBet.CurrentTotalBet and passes it to the balance provider.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;

namespace BRITEVEX.Machines.Slots.Components.FeatureBet
{
    public class FeatureBetBalanceComponent : BalanceComponent
    {
        private readonly ICompositeTotalBet _compositeTotalBet;

        public FeatureBetBalanceComponent(
            IUserInfoService userInfoService,
            IBalanceProvider balanceProvider,
            BetManager betManager,
            ICommandFactory commandFactory,
            ICompositeTotalBet compositeTotalBet)
            : base(userInfoService, balanceProvider, betManager, commandFactory)
        {
            _compositeTotalBet = compositeTotalBet;
        }

        protected override void DecreaseBalance()
        {
            // Read at call time, so the charge matches the composite total bet as it stands when
            // the decrease happens.
            BalanceProvider.Balance.DecreaseBalance(_compositeTotalBet.CurrentTotalBet);
        }
    }
}
