// Stand-in for the framework's payment popups (BRITEVEX.Payments.API.Contracts.View.IPaymentPopups): the small generic
// popup (a title, a message and one button) shown over a controller's screen or in a view context, until the player
// closes it.
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.Payments.API.Contracts.View
{
    public interface IPaymentPopups
    {
        Task ShowSmallGenericPopup(IControllerBase controller, string title, string message, string buttonText);

        Task ShowSmallGenericPopupInViewContext(IViewContext viewContext, string title, string message, string buttonText);
    }
}
