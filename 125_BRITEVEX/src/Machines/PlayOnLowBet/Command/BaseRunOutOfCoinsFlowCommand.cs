/*
 * Runs the out-of-coins flow by checking the player's real balance against a minimum bet.
 * ProcessCommand first raises one of two aggregator events. When the balance is short, it asks
 * GetCoinsForMinBetCommand for coins and may then show popups; when the balance already covers the
 * bet, it shows popups straight away. Subclasses supply ShowPopups, and before each call to it
 * here the session flag in IPlayOnLowBetService is set.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Machines.PlayOnLowBet.Params;
using BRITEVEX.Machines.PlayOnLowBet.Service;

namespace BRITEVEX.Machines.PlayOnLowBet.Command
{
    public abstract class BaseRunOutOfCoinsFlowCommand : EventBusCommand<OutOfCoinsFlowParams>
    {
        protected readonly ICommandFactory CommandFactory;
        protected readonly IBalanceProvider BalanceProvider;

        private readonly MachinesEventAggregator _machinesEventAggregator;
        private readonly IPlayOnLowBetService _playOnLowBetService;

        protected BaseRunOutOfCoinsFlowCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            ICommandFactory commandFactory,
            IBalanceProvider balanceProvider,
            MachinesEventAggregator machinesEventAggregator,
            IPlayOnLowBetService playOnLowBetService)
            : base(responseWithTopic, busService)
        {
            CommandFactory = commandFactory;
            BalanceProvider = balanceProvider;

            _machinesEventAggregator = machinesEventAggregator;
            _playOnLowBetService = playOnLowBetService;
        }

        protected override async Task ProcessCommand(OutOfCoinsFlowParams parameters)
        {
            // Result is reset to false on every run, before any awaited step.
            Result = false;
            
            RaiseOutOfCoinsEvent(parameters.MinBet);

            // The balance is read and logged again here instead of reusing the check inside
            // RaiseOutOfCoinsEvent.
            if (!HasEnoughForMinBet(parameters.MinBet))
            {
                var shouldShowPopups =
                    await CommandFactory.Get<GetCoinsForMinBetCommand>().Execute(parameters.ParentController, parameters.MinBet);
                // If the parent controller was stopped while coins were being requested, no popup
                // is shown.
                if (!parameters.ParentController.StopToken.IsCancellationRequested)
                {
                    // Popups appear only when the coin command returned false and no purchase
                    // popup was marked this session, so a second short-balance run with false in
                    // the same session shows nothing.
                    if (!shouldShowPopups && !_playOnLowBetService.IsPurchasePopupShownThisSession)
                    {
                        _playOnLowBetService.PurchasePopupShown();
                        await ShowPopups(parameters);
                    }
                }
            }
            else
            {
                // With enough balance for the bet, popups are shown whatever the session flag
                // says.
                _playOnLowBetService.PurchasePopupShown();
                await ShowPopups(parameters);
            }
        }

        protected abstract Task ShowPopups(OutOfCoinsFlowParams parameters);

        /// <summary>
        /// A balance at or above the minimum bet raises OutOfCoins, and a lower one raises
        /// BalanceTooLow.
        /// </summary>
        private void RaiseOutOfCoinsEvent(double minBet)
        {
            if (HasEnoughForMinBet(minBet))
            {
                _machinesEventAggregator.OutOfCoins.Raise();
            }
            else
            {
                _machinesEventAggregator.BalanceTooLow.Raise();
            }
        }

        /// <summary>
        /// The comparison is &gt;=, so a real balance of 100 against a min bet of 100 counts as
        /// enough.
        /// </summary>
        private bool HasEnoughForMinBet(double minBet)
        {
            Log.Info($"Has Enough For Min Bet? Real balance = {BalanceProvider.Balance.RealBalance}, min bet = {minBet}");
            return BalanceProvider.Balance.RealBalance >= minBet;
        }

        protected static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(PlayOnLowBetConstants.PlayOnLowBetLogTag);
    }
}
