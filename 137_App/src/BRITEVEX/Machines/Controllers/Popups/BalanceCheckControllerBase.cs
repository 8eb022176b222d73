using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.UI.Popups.OutOfCoins;
using BRITEVEX.Payments.API.Contracts.Command;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.PiggyBank.API.Command;
using SF.Common.Controllers.Infra;
using SF.Common.View;

namespace BRITEVEX.Machines.Controllers.Popups
{
    /// <summary>
    /// The out-of-coins flow of a machine (one of the balance-check controllers the segment picks): it offers the player
    /// coins, and completes with Continue once the player bought some (the balance can pay the bet again), else with
    /// Close. IsOutOfCoinsDecreaseBet is the flow's flag that the bet is lowered when no coins were bought (a machine
    /// clears it while a booster runs, so the bet is not lowered then): down to the highest bet the balance pays, the
    /// lowest when it pays none, as the composite-bet flow lowers its bet. The popups are shown without their scenes
    /// (not in the tree).
    /// </summary>
    public abstract class BalanceCheckControllerBase : UIControllerWithResultBase<BalanceCheckResult>
    {
        private readonly ICommandFactory _commandFactory;

        protected BalanceCheckControllerBase(IUIFactory uiFactory, IOverlayFactory overlayFactory, ICommandFactory commandFactory)
            : base(uiFactory, overlayFactory)
        {
            _commandFactory = commandFactory;
        }

        public bool IsOutOfCoinsDecreaseBet { get; set; }

        protected override async void OnStart()
        {
            var bought = await OfferCoins();
            if (!IsControllerAlive)
                return;
            if (!bought && IsOutOfCoinsDecreaseBet)
                DecreaseBet();
            Complete(bought ? BalanceCheckResult.Continue : BalanceCheckResult.Close);
        }

        private void DecreaseBet()
        {
            var betManager = Scope.Resolve<BetManager>();
            var balance = Scope.Resolve<IBalanceProvider>().Balance.DisplayBalance;
            Scope.Resolve<BetCalculator>().DecreaseTotalBetTo(betManager.MinTotalBet > balance ? betManager.MinTotalBet : balance);
        }

        /// <summary>Offers the player coins; true once some were bought.</summary>
        protected abstract Task<bool> OfferCoins();

        /// <summary>The not-enough-coins popup; its Buy Coins opens the payment page. True once coins were bought there.</summary>
        protected async Task<bool> OfferPurchase()
        {
            var result = await this.CreateAndShowPopup(OverlayFactory, () => UIFactory.CreateAndInitialize<NotEnoughCoinsPopup>(), StopToken);
            if (!IsControllerAlive || !result.IsCompleted || result.Result != OutOfCoinsResult.BuyCoins)
                return false;
            var page = await _commandFactory.Get<IOpenPaymentPageCommand>().Execute(this, TransactionSourceType.out_of_coins_with_so_much_money);
            return page != null && page.IsCoinsResult;
        }

        /// <summary>The piggy bank's offer; true once it was bought.</summary>
        protected Task<bool> OfferPiggyBank() =>
            _commandFactory.Get<IBuyBreakPiggyBankCommand>().Execute(this, true, true, TransactionSourceType.piggy_bank_from_out_of_coins_popup);
    }
}
