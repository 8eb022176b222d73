/*
 * Builds the language selector presentation in its own dependency container. Build creates a
 * PresentationBuilder over the parent lifetime scope and the thread environment's task scheduler,
 * and applies Configuration to register the interactor, popup presenter, popup view and error
 * handling. It then builds a LanguageSelectorRootPresenter that receives the trigger source
 * wrapped in a LanguageSelectorParam.
 */
using Autofac;
using Monosyne.Threading;
using BRITEVEX.MultiLanguage.Interactor;
using BRITEVEX.MultiLanguage.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.RewardUI.Localization;
using BRITEVEX.RemoteResourcesExtensions.Module;
using BRITEVEX.Segmentation.Module;
using BRITEVEX.MultiLanguage.Presenter;
using Monosyne.Scene.V3;
using BRITEVEX.MultiLanguage.Bootstrap.Error;

namespace BRITEVEX.MultiLanguage.Bootstrap
{
    class LanguageSelectorBuilder : ILanguageSelectorBuilder
    {
        private readonly ILifetimeScope _parentLifetimeScope;
        private readonly System.Threading.Tasks.TaskScheduler _scheduler;

        public LanguageSelectorBuilder(
            ILifetimeScope parentLifetimeScope,
            IThreadEnvironment threadEnvironment)
        {
            _parentLifetimeScope = parentLifetimeScope;
            // The scheduler is read once here and reused for every Build call.
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRoot Build(string triggerSource)
        {
            return new PresentationBuilder(_parentLifetimeScope, _scheduler)
                   .SetConfiguration(Configuration)
                   .BuildWithParam<LanguageSelectorRootPresenter, LanguageSelectorParam>(new LanguageSelectorParam(triggerSource));
        }

        private void Configuration(ContainerBuilder builder)
        {
            builder.RegisterType<LanguageInteractor>()
                   .As<ILanguageInteractor>();

            builder.RegisterType<LanguageSelectorPopupPresenter>();
            // The view is created through ViewUtilities and tied by InScopeOf to the popup
            // presenter's scope.
            builder.Register(c => ViewUtilities.CreateView<LanguageSelectorPopup>(c))
                   .As<ILanguageSelectorView>()
                   .InScopeOf(typeof(LanguageSelectorPopupPresenter));

            // Error handling is registered into the same builder, so it lives in this feature's
            // container.
            MultiLanguageErrorHandlingConfiguration.ConfigureBuilder(builder);
        }
    }
}
