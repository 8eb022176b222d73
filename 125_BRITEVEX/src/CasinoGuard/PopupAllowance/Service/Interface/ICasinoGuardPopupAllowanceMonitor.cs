/*
 * Awaitable wait for popup-showing allowance, cancellable through the token.
 */
namespace BRITEVEX.CasinoGuard.PopupAllowance.Service.Interface
{
    using System.Threading;
    using System.Threading.Tasks;

    public interface ICasinoGuardPopupAllowanceMonitor
    {
        Task WaitShowingAllowance(CancellationToken cancellationToken);
    }
}
