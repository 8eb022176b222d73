/*
 * Base for controllers that complete with an OperationResult of Unit and that callers can stop
 * early through Interrupt.
 */
using Core;
using Monosyne;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.BonusGame.Controller
{
    public abstract class BonusGameControllerUnitResultInterruptableWrap : ControllerWithResultBase<OperationResult<Unit>>
    {
        public abstract void Interrupt();
    }
}
