/*
 * Meets the same view-resolver contract through the UI factory's synchronous creation path, so the
 * view is fully built before any task is returned.
 */
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using SF.Common.View;

namespace BRITEVEX.Trophies.Common.Cache
{
    public class SyncViewResolver : IViewResolver
    {
        private readonly IUIFactory _uiFactory;
        
        public SyncViewResolver(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public Task<T> Create<T>(CancellationToken token) where T : IDisposableOwner
        {
#pragma warning disable 618
            // Warning 618 (obsolete member) is silenced only around this call; the token is not
            // consulted.
            return Task.FromResult(_uiFactory.CreateAndInitialize<T>());
#pragma warning restore 618
        }
    }
}
