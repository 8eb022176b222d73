/*
 * Controller result that carries the SwitchGameEvent passed to its constructor in the read-only
 * Event field.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.Games.API.Events;

namespace BRITEVEX.Machines.Controllers
{
    public class SwitchToGameResult : ResultBase
    {
        public readonly SwitchGameEvent Event;

        public SwitchToGameResult(ControllerBase controller, SwitchGameEvent switchGameEvent) : base(controller)
        {
            Event = switchGameEvent;
        }
    }
}
