/*
 * Runs the purchase flow that breaks the piggy bank. It refreshes the piggy state if asked, then
 * opens BuyBreakPiggyBankController and waits for its coin result. After a paid result it resyncs
 * the local balance with the server, refreshes the piggy again and refreshes promo codes. It
 * returns true only on that paid path.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.PiggyBank.API.Command;
using BRITEVEX.PiggyBank.API.Service;
using BRITEVEX.PiggyBank.Controller;
using BRITEVEX.PromoCodes.API.Model;
using BRITEVEX.Shared.PromoCode;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Events.FeatureInfo;
using BRITEVEX.FeatureInfo.Popup;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using Core;

namespace BRITEVEX.PiggyBank.Command
{
    public class BuyBreakPiggyBankCommand : IBuyBreakPiggyBankCommand
    {
        #region Fields

        private readonly ControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IBalanceProvider _balance;
        private readonly IPiggyBankService _piggyBankService;
        private readonly ICommandFactory _commandFactory;
        private readonly IPiggyBankSettings _piggyBankSettings;
        private readonly GenericCommandProxy _commandProxy;

        #endregion


        public BuyBreakPiggyBankCommand(
            ControllerFactory controllerFactory,
            IOverlayFactory overlayFactory,
            IBalanceProvider balance,
            IPiggyBankService piggyBankService,
            ICommandFactory commandFactory,
            IPiggyBankSettings piggyBankSettings,
            GenericCommandProxy commandProxy)
        {
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
            _balance = balance;
            _piggyBankService = piggyBankService;
            _commandFactory = commandFactory;
            _piggyBankSettings = piggyBankSettings;
            _commandProxy = commandProxy;
        }


        #region Public Methods

        /// <summary>
        /// Returns false without side effects while the piggy is locked. With refresh set to false,
        /// the first refresh and its cancellation check are both skipped.
        /// </summary>
        public async Task<bool> Execute(IControllerBase controller, bool refresh = true, bool silent = true, TransactionSourceType transactionSourceType = TransactionSourceType.PiggyBankPopup)
        {
            if (!_piggyBankSettings.IsPiggyUnlocked)
                return false;

            var success = false;

            if (refresh)
            {
                // The overlay stays shown only while the refresh runs; disposing it at the end of
                // the using block removes it.
                using (_overlayFactory.Show(controller.ViewContext))
                    await _piggyBankService.RefreshPiggyBank();

                if (controller.StopToken.IsCancellationRequested)
                    return false;
            }

            var res = await CreateController(controller, silent, transactionSourceType);

            // The balance and piggy state are touched only when the controller completed with a
            // positive coin count; a cancelled run or a zero result returns false.
            if (res.IsCompleted && res.Result > 0)
            {
                // The server balance is fetched first. The local delta is reset, then the real
                // balance is set with the purchased coins, and then the delta is decreased by the
                // same count. This order is kept so the three silent updates apply to a fresh
                // delta.
                var serverCoins = (double) await _commandProxy.Execute("UserScoreService", "UpdateBalance");
                _balance.Balance.ResetDeltaSilent();
                _balance.Balance.SetRealBalanceSilent(serverCoins, res.Result);
                _balance.Balance.DecreaseDelta(res.Result);

                using (_overlayFactory.Show(controller.ViewContext))
                    await _piggyBankService.RefreshPiggyBank();

                // This call is not awaited, so Execute can return before the promo code refresh
                // has run.
                _commandFactory.Get<PromoCodeRefreshAfterPurchaseCommand>().Execute(RewardType.Extra);
                success = true;
            }

            return success;
        }

        /// <summary>
        /// The settings lambda runs when the controller is created, so IsPiggyBankFull is captured
        /// as it stands after any refresh above.
        /// </summary>
        private Task<OperationResult<double>> CreateController(IControllerBase controller, bool silent, TransactionSourceType transactionSourceType)
        {
            var res = controller.CreateAndAddController<BuyBreakPiggyBankController, double>(_controllerFactory, _overlayFactory,
                c =>
                {
                    c.Silent = silent;
                    c.IsPiggyBankFull = _piggyBankService.IsPiggyBankFull;
                    c.TransactionSourceType = transactionSourceType;
                }
            );

            return res;
        }

        #endregion
    }
}
