// Stand-in for the framework's view provider (BRITEVEX.Viper.Extensions.ViewProvider<TView, TImplementation>): the view
// is the UI control TImplementation, made over its scene (for the tag, when given) and initialized by the UI factory of
// the scope the provider was resolved in.
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using ContentSystem.Scenes;
using SF.Common.View;

namespace BRITEVEX.Viper.Extensions
{
    public class ViewProvider<TView, TImplementation> : IViewProvider<TView>
        where TImplementation : class, TView, IDisposableOwner
    {
        private readonly IComponentContext _context;

        public ViewProvider(IComponentContext context)
        {
            _context = context;
        }

        public Task<TView> ResolveViewAsync(object parameters, CancellationToken cancellationToken, object tag = null)
        {
            if (cancellationToken.IsCancellationRequested)
                return Task.FromResult(default(TView));
            var factory = _context.Resolve<UIFactory>();
            TView view = tag == null ? factory.CreateAndInitialize<TImplementation>() : factory.CreateAndInitialize<TImplementation>(tag);
            return Task.FromResult(view);
        }

        public bool CanProvide(System.Type viewType) => viewType.IsAssignableFrom(typeof(TView));

        public async Task<object> ResolveRawViewAsync(object parameters, CancellationToken cancellationToken) =>
            await ResolveViewAsync(parameters, cancellationToken);

        /// <summary>The view made for the tag's scene (when given).</summary>
        protected Task<TView> GetViewAsync(object parameters = null, CancellationToken cancellationToken = default(CancellationToken), object tag = null) =>
            ResolveViewAsync(parameters, cancellationToken, tag);

        /// <summary>The view made now, over its scene for the tag (when given).</summary>
        protected TView GetView(object parameters = null, object tag = null) =>
            ResolveViewAsync(parameters, CancellationToken.None, tag).Result;
    }
}
