// Stand-in for the framework's presentation builder (BRITEVEX.Viper.PresentationBuilder): builds a presentation in its
// own lifetime scope below the parent one (with the configuration's registrations, tagged with the root presenter's
// type), makes the root presenter there (with the given value registered as its declared type) and starts it on the
// given scheduler (the game thread's). The scope ends with the root presenter. A presentation built from inside one of
// the same root type (a past album's gallery opened from the gallery's archive, which replaces the open gallery) is built
// beside it, below that one's parent scope, so it outlives the one it replaces.
using System;
using System.Threading;
using System.Threading.Tasks;
using Autofac;

namespace BRITEVEX.Viper
{
    public class PresentationBuilder
    {
        private readonly ILifetimeScope _parentScope;
        private readonly TaskScheduler _scheduler;
        private Action<ContainerBuilder> _configuration = b => { };

        public PresentationBuilder(ILifetimeScope parentScope, TaskScheduler scheduler)
        {
            _parentScope = parentScope;
            _scheduler = scheduler ?? TaskScheduler.Default;
        }

        public PresentationBuilder SetConfiguration(Action<ContainerBuilder> configuration)
        {
            _configuration = configuration ?? (b => { });
            return this;
        }

        public PresentationRoot Build<TRoot>() where TRoot : PresenterBase => Start<TRoot>(b => { });

        public PresentationRoot BuildWithParam<TRoot, TParam>(TParam param) where TRoot : PresenterBase =>
            Start<TRoot>(b => PresenterBase.Provide(b, param));

        /// <summary>As Build; the presentation's task gives the root presenter's result.</summary>
        public PresentationRootWithResult<TResult> BuildWithResult<TRoot, TResult>() where TRoot : PresenterBase<TResult>
        {
            var root = Run<TRoot>(b => { });
            return new PresentationRootWithResult<TResult>(ObserveResult<TRoot, TResult>(root), () => root.ContinueWith(
                made => made.Result.Dispose(), CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, _scheduler));
        }

        private PresentationRoot Start<TRoot>(Action<ContainerBuilder> provide) where TRoot : PresenterBase
        {
            var root = Run<TRoot>(provide);
            return new PresentationRoot(Observe(root), () => root.ContinueWith(made => made.Result.Dispose(),
                CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, _scheduler));
        }

        private static async Task Observe<TRoot>(Task<TRoot> root) where TRoot : PresenterBase =>
            await (await root.ConfigureAwait(false)).Observe().ConfigureAwait(false);

        private static async Task<TResult> ObserveResult<TRoot, TResult>(Task<TRoot> root) where TRoot : PresenterBase<TResult> =>
            await (await root.ConfigureAwait(false)).ObserveWithResult().ConfigureAwait(false);

        /// <summary>The parent scope, or the parent of the outermost presentation of the root type it lies in.</summary>
        private ILifetimeScope ParentScope(Type root)
        {
            var parent = _parentScope;
            for (var scope = _parentScope as Autofac.Core.ISharingLifetimeScope; scope != null; scope = scope.ParentLifetimeScope)
                if (Equals(scope.Tag, root))
                    parent = scope.ParentLifetimeScope;
            return parent;
        }

        /// <summary>Makes and starts the root presenter on the scheduler; the task gives the started presenter.</summary>
        private Task<TRoot> Run<TRoot>(Action<ContainerBuilder> provide) where TRoot : PresenterBase
        {
            return Task.Factory.StartNew(() =>
            {
                var scope = ParentScope(typeof(TRoot)).BeginLifetimeScope(typeof(TRoot), b =>
                {
                    _configuration(b);
                    provide(b);
                });
                TRoot presenter;
                try
                {
                    presenter = scope.Resolve<TRoot>();
                }
                catch
                {
                    scope.Dispose();
                    throw;
                }
                presenter.Start(scope);
                return presenter;
            }, CancellationToken.None, TaskCreationOptions.None, _scheduler);
        }
    }
}
