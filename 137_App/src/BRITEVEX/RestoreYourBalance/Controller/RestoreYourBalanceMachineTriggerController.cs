using SF.Common.Controllers.Infra;

namespace BRITEVEX.RestoreYourBalance.Controller
{
    /// <summary>
    /// The slot machine's place for the offer: registered by the module beside the lobby's trigger; the offer is shown
    /// in the lobby only, so in a machine it does nothing.
    /// </summary>
    public class RestoreYourBalanceMachineTriggerController : ControllerBase
    {
        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
