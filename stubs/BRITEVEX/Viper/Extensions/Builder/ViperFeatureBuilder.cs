// Stand-in for the framework's feature builder (BRITEVEX.Viper.Extensions.Builder.ViperFeatureBuilder<TRoot, TContext>):
// builds a feature's presentation below the parent scope with the feature's own registrations (Configuration), its
// root presenter given the context, started on the thread environment's scheduler (the game thread's).
using Autofac;
using Monosyne.Threading;

namespace BRITEVEX.Viper.Extensions.Builder
{
    public abstract class ViperFeatureBuilder<TRoot, TContext> : IViperFeatureBuilder<TRoot, TContext> where TRoot : PresenterBase
    {
        private readonly ILifetimeScope _parentLifetimeScope;
        private readonly IThreadEnvironment _threadEnvironment;

        protected ViperFeatureBuilder(ILifetimeScope parentLifetimeScope, IThreadEnvironment threadEnvironment)
        {
            _parentLifetimeScope = parentLifetimeScope;
            _threadEnvironment = threadEnvironment;
        }

        /// <summary>The feature's registrations.</summary>
        protected abstract void Configuration(ContainerBuilder builder);

        /// <summary>The feature's presentation, started with the context (ends with its root presenter). The flag is the
        /// callers' (whether the feature's analytics are left out); it changes nothing here.</summary>
        public PresentationRoot BuildFeature(TContext context, bool ignoreAnalytics = false) =>
            new PresentationBuilder(_parentLifetimeScope, _threadEnvironment?.TaskScheduler)
                .SetConfiguration(Configuration)
                .BuildWithParam<TRoot, TContext>(context);
    }
}
