/*
 * Declares two connect-step contracts: one receives the connect service to drive, and the other
 * needs only a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Authentication.Connect.Flow
{
    public interface IConnectFlow
    {
        Task Connect(
            IConnectService connectService,
            CancellationToken token = default(CancellationToken));
    }

    public interface ITargetConnectFlow
    {
        Task Connect(CancellationToken token = default(CancellationToken));
    }
}
