// Stand-in for the store's payment page while 125's OpenPaymentPageCommand (and the store it opens) is not in the
// build: opening it keeps the request (Opened: the source and the view context it was opened on) and the page is left
// at once with nothing bought; it never grants anything.
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.PaymentPageFacelift.API.Command;
using BRITEVEX.Payments.API.Model;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Payments.API.Contracts.Command
{
    public class PaymentPageStandIn
    {
        private readonly List<OpenedPaymentPage> _opened = new List<OpenedPaymentPage>();

        public IReadOnlyList<OpenedPaymentPage> Opened
        {
            get { lock (_opened) return _opened.ToArray(); }
        }

        internal void Add(OpenedPaymentPage page)
        {
            lock (_opened)
                _opened.Add(page);
        }
    }

    public class OpenedPaymentPage
    {
        public OpenedPaymentPage(TransactionSourceType source, string viewContextId)
        {
            Source = source;
            ViewContextId = viewContextId;
        }

        public TransactionSourceType Source { get; }

        public string ViewContextId { get; }
    }

    public class OpenPaymentPageCommandStandIn : IOpenPaymentPageCommand
    {
        private readonly PaymentPageStandIn _paymentPage;

        public OpenPaymentPageCommandStandIn(PaymentPageStandIn paymentPage)
        {
            _paymentPage = paymentPage;
        }

        public Task Execute(IControllerBase controller, TransactionSourceType source)
        {
            _paymentPage.Add(new OpenedPaymentPage(source, (controller as ControllerBase)?.ViewContext?.Id));
            return Task.CompletedTask;
        }

        public Task Execute(IControllerBase controller, TransactionSourceType source, PaymentPageTabs tab)
        {
            return Execute(controller, source);
        }
    }

    public class PaymentPageStandInModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<PaymentPageStandIn>().AsSelf().SingleInstance();
            builder.RegisterType<OpenPaymentPageCommandStandIn>().As<IOpenPaymentPageCommand>().PreserveExistingDefaults();
        }
    }
}
