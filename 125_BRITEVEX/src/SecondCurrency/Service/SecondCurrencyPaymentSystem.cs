/*
 * Exposes second-currency purchases as a payment system by delegating each call to a
 * SecondCurrencySpendingCommand obtained from the command factory. Buy runs the command against a
 * controller and BuyInViewContext runs it against a view context. Both forward every argument
 * unchanged, including the defaults that open the payment page on insufficient gems, show the
 * default error popup and do not resume after the ROOG step.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Model;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.Command;

namespace BRITEVEX.SecondCurrency.Service
{
	public class SecondCurrencyPaymentSystem : ISecondCurrencyPaymentSystem
	{
		private readonly CommandFactory _commandFactory;

		public SecondCurrencyPaymentSystem(CommandFactory commandFactory)
		{
			_commandFactory = commandFactory;
		}

		public Task<SecondCurrencySpendingResultType> Buy(IControllerBase controller, long attributeId, double cost, int sourceType, CurrencyId currencyId, bool openPaymentPageIfNotEnoughGems = true, bool showDefaultErrorPopup = true, bool resumePurchaseAfterRoog = false, CancellationToken token = new CancellationToken())
		{
			// The command is taken from the factory on every call rather than kept in a field.
			return _commandFactory.Get<SecondCurrencySpendingCommand>().Execute(controller, attributeId, cost, sourceType, currencyId, openPaymentPageIfNotEnoughGems, showDefaultErrorPopup, resumePurchaseAfterRoog, token);
		}

        public Task<SecondCurrencySpendingResultType> BuyInViewContext(IViewContext viewContext, long attributeId, double cost, int sourceType, CurrencyId currencyId, bool openPaymentPageIfNotEnoughGems = true, bool showDefaultErrorPopup = true, bool resumePurchaseAfterRoog = false, CancellationToken token = new CancellationToken())
        {
            return _commandFactory.Get<SecondCurrencySpendingCommand>().ExecuteInViewContext(viewContext, attributeId, cost, sourceType, currencyId, openPaymentPageIfNotEnoughGems, showDefaultErrorPopup, resumePurchaseAfterRoog, token);
        }
    }
}
