/*
 * Loads and creates Casino Guard views by tag. Created types must be classes implementing both
 * IDisposableOwner and IDisposable. Load and LoadAndCreate have overloads with and without a
 * timeout in seconds; TryLoad reports success as a bool.
 */
namespace BRITEVEX.CasinoGuard.Service.Interface
{
    using System.Threading;
    using System.Threading.Tasks;
    using ContentSystem.Scenes;

    public interface ICasinoGuardViewFactory
    {
        Task<T> LoadAndCreate<T>(string tag, CancellationToken token, int timeoutSec) where T: class, IDisposableOwner, System.IDisposable;
        Task<T> LoadAndCreate<T>(string tag, CancellationToken token) where T: class, IDisposableOwner, System.IDisposable;
        Task<T> Create<T>(string tag, CancellationToken token) where T : class, IDisposableOwner, System.IDisposable;
        
        Task Load(string tag, CancellationToken token, int timeoutSec);
        
        Task Load(string tag, CancellationToken token);

        /// <summary>
        /// Here the timeout comes before the token, unlike the other overloads.
        /// </summary>
        Task<bool> TryLoad(string tag, int timeOut, CancellationToken token);
    }
}
