// Stand-in for the framework's payment popups (BRITEVEX.Payments.API.Contracts.View.PaymentPopups): the small generic
// popup is the generic popup (GenericPopup) with its one button, shown in the controller's or the given view context
// until the player closes it.
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.CommonViews.Popups;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.Payments.API.Contracts.View
{
    public class PaymentPopups : IPaymentPopups
    {
        private readonly IUIFactory _uiFactory;

        public PaymentPopups(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public Task ShowSmallGenericPopup(IControllerBase controller, string title, string message, string buttonText)
        {
            return ShowSmallGenericPopupInViewContext(((ControllerBase)controller).ViewContext, title, message, buttonText);
        }

        public Task ShowSmallGenericPopupInViewContext(IViewContext viewContext, string title, string message, string buttonText)
        {
            return viewContext.CreateAndShowPopup(
                () => _uiFactory.CreateAndInitialize<GenericPopup>().WithOneButton(buttonText, title, message),
                CancellationToken.None);
        }
    }

    public class PaymentPopupsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<PaymentPopups>().As<IPaymentPopups>();
        }
    }
}
