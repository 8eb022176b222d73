/*
 * Handles running out of coins on machines that use a composite total bet. It shows the
 * not-enough-coins popup and then either opens the payment page, or offers the piggy bank and
 * lowers the bet if nothing is bought. Bet services are resolved from the machine scope carried in
 * the flow parameters, not from this command's own dependencies.
 */
using System.Threading.Tasks;
using Autofac;
using global::EventBus.Extensions.Commands;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Machines.PlayOnLowBet.Params;
using BRITEVEX.Machines.PlayOnLowBet.Service;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.UI.Popups.OutOfCoins;
using BRITEVEX.Payments.API.Contracts.Command;
using BRITEVEX.PiggyBank.API.Command;

namespace BRITEVEX.Machines.PlayOnLowBet.Command
{
    public class CompositeBetRunOutOfCoinsFlowCommand : BaseRunOutOfCoinsFlowCommand
    {
        private readonly IUIFactory _uiFactory;
        private readonly IOverlayFactory _overlayFactory;

        public CompositeBetRunOutOfCoinsFlowCommand(
            ResponseWithTopic responseWithTopic,
            global::EventBus.IEventBusService busService,
            ICommandFactory commandFactory,
            IBalanceProvider balanceProvider,
            MachinesEventAggregator machinesEventAggregator,
            IPlayOnLowBetService playOnLowBetService,
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory) : base(
        responseWithTopic,
        busService,
        commandFactory,
        balanceProvider,
        machinesEventAggregator,
        playOnLowBetService)
        {
            _uiFactory = uiFactory;
            _overlayFactory = overlayFactory;
        }

        protected override async Task ShowPopups(OutOfCoinsFlowParams parameters)
        {
            IControllerBase parentController = parameters.ParentController;
            BetManager betManager = parameters.Scope.Resolve<BetManager>();
            BetCalculator betCalculator = parameters.Scope.Resolve<BetCalculator>();
            ICompositeTotalBet compositeTotalBet = parameters.Scope.Resolve<ICompositeTotalBet>();

            Core.OperationResult<OutOfCoinsResult> result =
                await parentController.CreateAndShowPopup(
                    overlayFactory: _overlayFactory,
                    factory: () => _uiFactory.CreateAndInitialize<NotEnoughCoinsPopup>(),
                    token: parentController.StopToken);

            // If the parent controller was stopped while the popup was open, the flow ends with no
            // purchase offer and no bet change.
            if (parentController.StopToken.IsCancellationRequested)
            {
                return;
            }

            // Only a completed popup whose choice is BuyCoins leads to payment; a dismissed popup
            // or any other choice falls through to the piggy bank offer.
            if (result.IsCompleted && result.Result == OutOfCoinsResult.BuyCoins)
            {
                Log.Info("Composite Bet flow -> Open payment page");
                await CommandFactory.Get<IOpenPaymentPageCommand>().Execute(
                    parentController,
                    BRITEVEX.Payments.API.Model.TransactionSourceType.out_of_coins_with_so_much_money);
                return;
            }

            Log.Info("Composite Bet flow -> Open Piggy");
            bool isPurchased = await CommandFactory.Get<IBuyBreakPiggyBankCommand>().Execute(
                parentController,
                true,
                true,
                BRITEVEX.Payments.API.Model.TransactionSourceType.piggy_bank_from_out_of_coins_popup);

            // A piggy purchase ends the flow and leaves the bet as it is.
            if (isPurchased)
            {
                return;
            }
            // When the displayed balance is below the flow's minimum bet, only the machine's
            // minimum total bet is playable; otherwise the composite bet supplies the total bet
            // below the current one. Example: MinBet 500 with a displayed balance of 300 picks
            // MinTotalBet, while a balance of 800 asks GetLowerTotalBet for the value under the
            // current TotalBet.
            double targetBet = parameters.MinBet > BalanceProvider.Balance.DisplayBalance
                ? betManager.MinTotalBet //Can play only min bet
                : compositeTotalBet.GetLowerTotalBet(betManager.TotalBet);

            betCalculator.DecreaseTotalBetTo(targetBet);
        }
    }
}
