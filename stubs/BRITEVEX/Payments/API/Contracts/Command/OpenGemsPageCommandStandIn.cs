// Stand-in for the gems page while 125's OpenGemsPaymentPageFaceliftCommand (and the payment page it opens) is not in
// the build: opening it keeps the request on the payment page stand-in (the source and the view context it was opened
// on) and the page is left at once with nothing bought.
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Payments.API.Model;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Payments.API.Contracts.Command
{
    public class OpenGemsPageCommandStandIn : IOpenGemsPageCommand
    {
        private readonly PaymentPageStandIn _paymentPage;

        public OpenGemsPageCommandStandIn(PaymentPageStandIn paymentPage)
        {
            _paymentPage = paymentPage;
        }

        public Task Execute(ControllerBase controller, TransactionSourceType sourceType, string inAppId = "")
        {
            _paymentPage.Add(new OpenedPaymentPage(sourceType, controller?.ViewContext?.Id));
            return Task.CompletedTask;
        }
    }

    public class OpenGemsPageCommandStandInModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<OpenGemsPageCommandStandIn>().As<IOpenGemsPageCommand>().PreserveExistingDefaults();
        }
    }
}
