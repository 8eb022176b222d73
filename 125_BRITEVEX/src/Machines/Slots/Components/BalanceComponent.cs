/*
 * Keeps the balance in step with spins: it deducts the total bet when a paid spin request begins,
 * passes wins from the Stop state and from WinAmountEvent to Balance.DecreaseDelta, and copies the
 * response's total bet into the BetManager on gift-spin and free-spin states. Win amounts within
 * the 0.01 tolerance of IsInsignificant are skipped. A dev-only check compares real balance minus
 * delta with the displayed balance and reports a desync after repeated mismatches.
 */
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
    public class BalanceComponent : SlotComponentBase
    {
        protected readonly IBalanceProvider BalanceProvider;
        private readonly IUserInfoService _userInfoService;
        private readonly BetManager _betManager;
        private readonly ICommandFactory _commandFactory;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BalanceComponent));
        /// <summary>
        /// Counts consecutive failed balance checks; any check that matches resets it to 0.
        /// </summary>
        private int _tryCheckBalanceCount;

        public BalanceComponent(IUserInfoService userInfoService, IBalanceProvider balanceProvider, BetManager betManager, ICommandFactory commandFactory)
        {
            _userInfoService = userInfoService;
            BalanceProvider = balanceProvider;
            _betManager = betManager;
            _commandFactory = commandFactory;
        }

        protected override void OnStart()
        {
            // Entering Stop credits the response's win, BeginMakeRequest deducts the bet, and the
            // four gift and free-spin states copy the bet.
            StateMachine.Stop.ParamedEntered += AddBalance;
            StateMachine.BeginMakeRequest.ParamedEntering += SubstractBet;
            StateMachine.BeginGiftSpins.ParamedEntering += UpdateBet;
            StateMachine.BeginFreeSpins.ParamedEntering += UpdateBet;
            StateMachine.FreeSpin.ParamedEntering += UpdateBet;
            StateMachine.GiftSpin.ParamedEntering += UpdateBet;
        }

        protected override void OnStop()
        {
            StateMachine.Stop.ParamedEntered -= AddBalance;
            StateMachine.BeginMakeRequest.ParamedEntering -= SubstractBet;
            StateMachine.BeginGiftSpins.ParamedEntering -= UpdateBet;
            StateMachine.BeginFreeSpins.ParamedEntering -= UpdateBet;
            StateMachine.FreeSpin.ParamedEntering -= UpdateBet;
            StateMachine.GiftSpin.ParamedEntering -= UpdateBet;
        }

        /// <summary>
        /// Overridable entry point for crediting; ProcessWinAmountEvent calls the private
        /// AddBalanceInternal directly, so win events are still credited when this method is
        /// overridden.
        /// </summary>
        protected virtual void AddBalance(double amount)
        {
            AddBalanceInternal(amount);
        }

        private void AddBalanceInternal(double amount)
        {
            if (!amount.IsInsignificant(0.01))
                BalanceProvider.Balance.DecreaseDelta(amount);
        }

        protected override bool HandleEvent(IEvent e)
        {
            var winAmountEvent = e as WinAmountEvent;
            if (winAmountEvent != null)
            {
                ProcessWinAmountEvent(winAmountEvent);
            }

            // The event is passed on to the base handler after processing, and the base result
            // decides whether it counts as handled.
            return base.HandleEvent(e);
        }

        protected virtual void ProcessWinAmountEvent(WinAmountEvent e)
        {
            var bonusGameEndedEvent = e as BonusGameEndedEvent;
            // When a bonus game ends while the response's FreeSpins list is empty and
            // TotalFreeSpins is above zero, its win is added to FreeSpinsAmount and then credited
            // like any other win.
            if (bonusGameEndedEvent != null && StateMachine.Bonus.CurrentResponse.FreeSpins.Count == 0 && StateMachine.Bonus.CurrentResponse.TotalFreeSpins > 0)
            {
                StateMachine.Bonus.CurrentResponse.FreeSpinsAmount += bonusGameEndedEvent.WinAmount;
            }
            AddBalanceInternal(e.WinAmount);
        }

        protected virtual void SubstractBet(SpinResponseEx current, SpinResponseEx previous)
        {
            // The bet is deducted only outside free spins and both kinds of respin, so those spins
            // take nothing from the balance here.
            if (!GameEnvironment.SlotState.IsFreespins && !GameEnvironment.SlotState.IsRegularRespin && !GameEnvironment.SlotState.IsFreespinRespin)
            {
                DecreaseBalance();
            }
        }

        protected virtual void AddBalance(SpinResponseEx current, SpinResponseEx previous)
        {
            AddBalance(current.WinAmount);
        }

        protected virtual void UpdateBet(SpinResponseEx current, SpinResponseEx previous)
        {
            // The BetManager follows the total bet reported in the current response.
            _betManager.SetTotalBet(current.Bet.TotalBet);
        }

        protected virtual void DecreaseBalance()
        {
            BalanceProvider.Balance.DecreaseBalance(_betManager.TotalBet);
        }

        protected void UpdateBalance()
        {
            BalanceProvider.Balance.UpdateBalance();
        }

        /// <summary>
        /// Conditional: calls to this method are compiled away unless DEV_BUILD is defined.
        /// </summary>
        [Conditional("DEV_BUILD")]
        private void CheckBalance()
        {
            if (OfflineModeOptions.FullOffline)
                return;

            // The expected display is real balance minus delta, within 0.01: with real 100 and
            // delta 5, a display of 95 resets the count, while 90 increments it.
            if ((BalanceProvider.Balance.RealBalance - BalanceProvider.Balance.Delta).IsEqual(BalanceProvider.Balance.DisplayBalance, 0.01))
            {
                _tryCheckBalanceCount = 0;
            }
            else
            {
                _tryCheckBalanceCount++;
            }

            // A first mismatch only raises the count to 1, so two consecutive mismatches are
            // needed before the error is logged and the contact-support popup opens.
            if (_tryCheckBalanceCount > 1)
            {
                var errorDescription = string.Format(AppResources.Popups_line_BalanceDesync,
                    BalanceProvider.Balance.DisplayBalance.ToCommaSeparatedStringWithFractional(),
                    BalanceProvider.Balance.RealBalance.ToCommaSeparatedStringWithFractional(),
                    BalanceProvider.Balance.Delta.ToCommaSeparatedStringWithFractional());
                Log.Error(errorDescription);

                var contactSupportCommand = _commandFactory.Get<IContactSupportCommand>();
                var desc = new PopupTextDescriptor(AppResources.Popups_title_BalanceDesync, errorDescription, AppResources.Popups_btnName_Ok);
                contactSupportCommand.Execute(this, desc);
            }
        }
    }
}
