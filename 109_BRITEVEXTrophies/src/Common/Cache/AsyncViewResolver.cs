/*
 * Adapts the UI factory to the view-resolver contract by handing view creation and initialization
 * to the factory's asynchronous path, with the caller's cancellation token passed straight
 * through.
 */
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using SF.Common.View;

namespace BRITEVEX.Trophies.Common.Cache
{
    public class AsyncViewResolver : IViewResolver
    {
        private readonly IUIFactory _uiFactory;
        
        public AsyncViewResolver(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }
        
        public Task<T> Create<T>(CancellationToken token) where T : IDisposableOwner
        {
            return _uiFactory.CreateAndInitializeAsync<T>(token);
        }
    }
}
