/*
 * Builds a presentation for the conversion-duplicates flow that returns a bool result, using a
 * child configuration of the parent lifetime scope. Build keeps the supplied context in a field,
 * then hands ConversionDuplicatesConfiguration to a PresentationBuilder rooted at
 * ConversionDuplicatesRootPresenter. That configuration registers the context, its view context
 * and the presenters, interactors, views, error handling, assets provider and analytics the flow
 * resolves. Because the configuration callback reads the field rather than a parameter, each Build
 * call replaces the context that later registrations see.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne.Threading;
using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.Bootstrap
{
    internal class ConversionDuplicatesBuilder : IConversionDuplicatesBuilder
    {
        private readonly ILifetimeScope _parentScope;
        private readonly TaskScheduler _scheduler;
        /// <summary>
        /// Set by Build and read by the configuration callback, so it holds the context of the most
        /// recent Build call.
        /// </summary>
        private IConversionDuplicatesContext _context;

        public ConversionDuplicatesBuilder(
            ILifetimeScope parentScope,
            IThreadEnvironment threadEnvironment)
        {
            _parentScope = parentScope;
            // Only the task scheduler is kept from the thread environment; it is passed to each
            // PresentationBuilder this builder creates.
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRootWithResult<bool> Build(IConversionDuplicatesContext context)
        {
            // Must be assigned before the PresentationBuilder is configured, because
            // ConversionDuplicatesConfiguration reads _context and _context.ViewContext.
            _context = context;
            return new PresentationBuilder(_parentScope, _scheduler)
                .SetConfiguration(ConversionDuplicatesConfiguration)
                .BuildWithResult<ConversionDuplicatesRootPresenter, bool>();
        }

        private void ConversionDuplicatesConfiguration(ContainerBuilder builder)
        {
            // ExternallyOwned tells Autofac not to dispose the caller's context or view context
            // when the presentation's scope ends.
            builder.RegisterInstance(_context)
                .As<IConversionDuplicatesContext>()
                .ExternallyOwned();

            builder.RegisterInstance(_context.ViewContext)
                .As<IViewContext>()
                .ExternallyOwned();

            builder.RegisterType<Overlay>()
                .As<IOverlay>();

            // Presenters are registered by concrete class only, so they are resolved as that class
            // and not through an interface.
            builder.RegisterType<Loading.Presenter.ConversionDuplicatesLoadingPresenter>();
            builder.RegisterType<Loading.Interactor.ConversionDuplicatesLoadingInteractor>()
                .As<Loading.Interactor.IConversionDuplicatesLoadingInteractor>();

            builder.RegisterType<ConversionDuplicates.Popup.Presenter.ConversionDuplicatesPopupPresenter>();
            builder.RegisterType<ConversionDuplicates.Popup.Interactor.ConversionDuplicatesPopupInteractor>()
                .As<ConversionDuplicates.Popup.Interactor.IConversionDuplicatesPopupInteractor>();
            // Views are created by ViewUtilities from the resolving component context, and
            // InScopeOf ties each view to the scope of the presenter type that uses it.
            builder.Register(c => ViewUtilities
                    .CreateView<ConversionDuplicates.Popup.View.ConversionDuplicatesPopup>(c))
                .As<ConversionDuplicates.Popup.View.IConversionDuplicatesPopup>()
                .InScopeOf(
                    typeof(ConversionDuplicates.Popup.Presenter.ConversionDuplicatesPopupPresenter));

            builder.RegisterType<ConversionDuplicates.Confirmation.Presenter.ConversionConfirmationPopupPresenter>();
            builder.Register(c =>
                    ViewUtilities
                        .CreateView<ConversionDuplicates.Confirmation.View.ConversionConfirmationPopup>(c))
                .As<ConversionDuplicates.Confirmation.View.IConversionConfirmationPopup>()
                .InScopeOf(
                    typeof(ConversionDuplicates.Confirmation.Presenter.ConversionConfirmationPopupPresenter));

            builder.RegisterType<ConversionDuplicates.Info.Presenter.ConversionInfoPresenter>();
            builder.Register(c => ViewUtilities
                    .CreateView<ConversionDuplicates.Info.View.ConversionInfoView>(c))
                .As<ConversionDuplicates.Info.View.IConversionInfoView>()
                .InScopeOf(
                    typeof(ConversionDuplicates.Info.Presenter.ConversionInfoPresenter));
            builder.RegisterType<ConversionDuplicates.Info.Interactor.ConversionInfoInteractor>()
                .As<ConversionDuplicates.Info.Interactor.IConversionInfoInteractor>();

            // Error-handling registrations come from a shared recompletion configuration rather
            // than being listed here.
            Common.Error.Bootstrap.RecompletionErrorHandlingConfiguration.ConfigureBuilder(builder);

            builder.RegisterType<Common.AssetsProvider.DynamicAssetsProvider>()
                .As<Common.AssetsProvider.IDynamicAssetsProvider>();

            builder.RegisterType<ConversionDuplicates.Analytics.ConversionDuplicatesAnalytics>()
                    .As<ConversionDuplicates.Analytics.IConversionDuplicatesAnalytics>();
        }
    }
}
