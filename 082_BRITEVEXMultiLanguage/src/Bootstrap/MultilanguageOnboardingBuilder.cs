/*
 * Creates the onboarding presentation root with PresentationBuilder, using the parent lifetime
 * scope and the thread environment's task scheduler captured at construction. Build passes
 * Configuration, which registers the popup presenter and binds IMultilanguageOnboardingView to a
 * created MultilanguageOnboardingPopup, and then builds MultilanguageOnboardingRootPresenter.
 */
namespace BRITEVEX.MultiLanguage.Bootstrap
{
    using System.Threading.Tasks;
    using Autofac;
    using SF.Common.UI;
    using BRITEVEX.MultiLanguage.Command;
    using BRITEVEX.MultiLanguage.Presenter;
    using BRITEVEX.MultiLanguage.Presenter.Onboarding;
    using BRITEVEX.MultiLanguage.View;
    using BRITEVEX.MultiLanguage.View.Onboarding;
    using BRITEVEX.Viper;
    using BRITEVEX.Viper.Extensions;
    using Monosyne.Threading;

    internal class MultilanguageOnboardingBuilder : IMultilanguageOnboardingBuilder
    {
        private readonly ILifetimeScope _parentLifetimeScope;
        private readonly TaskScheduler _scheduler;

        public MultilanguageOnboardingBuilder(
            ILifetimeScope parentLifetimeScope,
            IThreadEnvironment threadEnvironment)
        {
            _parentLifetimeScope = parentLifetimeScope;
            // Captured once; every Build call hands this same scheduler to PresentationBuilder.
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRoot Build()
        {
            // Each call starts from a new PresentationBuilder over the same parent scope.
            return new PresentationBuilder(_parentLifetimeScope, _scheduler)
                .SetConfiguration(Configuration)
                .Build<MultilanguageOnboardingRootPresenter>();
        }

        private void Configuration(ContainerBuilder builder)
        {
            builder.RegisterType<MultilanguageOnboardingPopupPresenter>();

            // The view is created through CreateView and tied by InScopeOf to the scope of
            // MultilanguageOnboardingPopupPresenter.
            builder.Register(c => c.CreateView<MultilanguageOnboardingPopup>())
                .As<IMultilanguageOnboardingView>()
                .InScopeOf(typeof(MultilanguageOnboardingPopupPresenter));
        }
    }
}
