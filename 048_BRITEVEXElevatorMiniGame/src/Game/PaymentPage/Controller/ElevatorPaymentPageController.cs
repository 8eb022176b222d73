/*
 * A controller with no initialize, start or stop behaviour; disposing it disposes its view context
 * when one is set.
 */
using SF.Common.Controllers.Infra;

namespace BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Controller
{
    public class ElevatorPaymentPageController : ControllerBase
    {
        protected override void OnDispose()
        {
            ViewContext?.Dispose();
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }
    }
}
