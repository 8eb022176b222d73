// Stand-in for the framework's controller base (SF.Common.Controllers.Infra.ControllerBase), the rest of it: a
// controller swaps one child for another from inside (as 125/LottoBonus's controller does), as ControllerFlowExtensions.RemoveAndAdd does.
namespace SF.Common.Controllers.Infra
{
    public partial class ControllerBase
    {
        protected void RemoveAndAdd(ControllerBase oldChild, ControllerBase newChild) =>
            ControllerFlowExtensions.RemoveAndAdd(this, oldChild, newChild);
    }
}
