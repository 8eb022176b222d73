/*
 * Builds the presentation tree for one challenge opening. Build creates a PresentationBuilder over
 * the parent lifetime scope and the scheduler captured at construction. It applies the
 * ShinyChallengeConfiguration registrations and resolves ShinyChallengeRootPresenter with the
 * given context as its parameter.
 */
using Autofac;
using Monosyne.Threading;
using BRITEVEX.ShinyChallenge.Api.Context;
using BRITEVEX.ShinyChallenge.Root.Presenter;
using BRITEVEX.Viper;
using System.Threading.Tasks;

namespace BRITEVEX.ShinyChallenge.Bootstrap
{
    internal class ShinyChallengeBuilder : IShinyChallengeBuilder
    {
        #region Private Fields

        private readonly ILifetimeScope _parentLifetimeScope;

        private readonly TaskScheduler _scheduler;

        #endregion

        #region Constructors

        public ShinyChallengeBuilder(ILifetimeScope parentLifetimeScope, IThreadEnvironment threadEnvironment)
        {
            _parentLifetimeScope = parentLifetimeScope;
            // The scheduler is read once here, so every Build call uses the same one.
            _scheduler = threadEnvironment.TaskScheduler;
        }

        #endregion

        #region Public Methods

        public PresentationRoot Build(IShinyChallengeContext context)
        {
            return new PresentationBuilder(_parentLifetimeScope, _scheduler)
                .SetConfiguration(Configuration)
                .BuildWithParam<ShinyChallengeRootPresenter, IShinyChallengeContext>(context);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Passed to SetConfiguration as a delegate, so the feature registrations are applied to
        /// the builder that PresentationBuilder configures.
        /// </summary>
        private static void Configuration(ContainerBuilder builder)
        {
            ShinyChallengeConfiguration.ConfigureBuilder(builder);
        }

        #endregion
    }
}
