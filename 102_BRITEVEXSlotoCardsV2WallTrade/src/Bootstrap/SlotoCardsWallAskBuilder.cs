/*
 * Builds the wall ask screen as a presentation whose dependencies live in a container configured
 * per call. Build hands the parent lifetime scope and the thread environment's scheduler to a
 * PresentationBuilder, supplies Configuration as the registration step and names
 * SlotoCardsWallAskRootPresenter as the entry presenter. Configuration adds the shared UI factory
 * and error handling setup, the caller's context, the presenters and interactors, one shared
 * storage and the view types. Each Build call gets its own registrations, so two screens opened
 * with different contexts do not share instances through this configuration.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne.Threading;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.WallTrade.Context;
using BRITEVEX.SlotoCardsV2.WallTrade.Interactor;
using BRITEVEX.SlotoCardsV2.WallTrade.Presenter;
using BRITEVEX.SlotoCardsV2.WallTrade.Presenter.Component;
using BRITEVEX.SlotoCardsV2.WallTrade.Provider;
using BRITEVEX.SlotoCardsV2.WallTrade.Storage;
using BRITEVEX.SlotoCardsV2.WallTrade.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.Bootstrap;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Bootstrap;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Bootstrap
{
    public interface ISlotoCardsWallAskBuilder
    {
        PresentationRoot Build(ISlotoCardsWallAskContext context);
    }

    public class SlotoCardsWallAskBuilder : ISlotoCardsWallAskBuilder
    {
        private readonly ILifetimeScope _parentScope;
        private readonly TaskScheduler _scheduler;
        private readonly IScopedUiFactoryConfiguration _scopedUiFactoryConfiguration;

        public SlotoCardsWallAskBuilder(
            ILifetimeScope parentScope,
            IThreadEnvironment threadEnvironment,
            IScopedUiFactoryConfiguration scopedUiFactoryConfiguration
        )
        {
            _parentScope = parentScope;
            _scopedUiFactoryConfiguration = scopedUiFactoryConfiguration;
            // The scheduler is read once here, so every later Build uses the scheduler the thread
            // environment had at construction.
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRoot Build(ISlotoCardsWallAskContext context)
        {
            // A new PresentationBuilder is made on each call, and the lambda captures this call's
            // context so the registrations below refer to it.
            return new PresentationBuilder(_parentScope, _scheduler)
                .SetConfiguration(b => Configuration(b, context))
                .Build<SlotoCardsWallAskRootPresenter>();
        }

        private void Configuration(ContainerBuilder builder, ISlotoCardsWallAskContext context)
        {
            // Shared UI factory and error handling registrations go in before the feature's own
            // types.
            _scopedUiFactoryConfiguration.ConfigureBuilder(builder);
            ErrorHandlingConfiguration.ConfigureBuilder(builder);
            
            // ExternallyOwned keeps Autofac from disposing the context when the scope ends, since
            // the caller created it.
            builder.RegisterInstance(context)
                .As<ISlotoCardsWallAskContext>()
                .ExternallyOwned();

            // The view context is also registered on its own, so types can depend on IViewContext
            // without going through the context.
            builder.RegisterInstance(context.ViewContext)
                .As<IViewContext>().ExternallyOwned();
            builder.RegisterType<SF.Common.View.Overlay>().As<SF.Common.View.IOverlay>();

            builder.RegisterType<SlotoCardsWallAskRootPresenter>();
            builder.RegisterType<SlotoCardsWallAskLoadingPresenter>();
            builder.RegisterType<SlotoCardsWallAskLoadingInteractor>().As<ISlotoCardsWallAskLoadingInteractor>();
            
            builder.RegisterType<SlotoCardsWallAskPrepareDataInteractor>().As<ISlotoCardsWallAskPrepareDataInteractor>();
            builder.RegisterType<SlotoCardsWallAskPrepareDataPresenter>();
            
            // One registration exposes both the read and the mutable interfaces, and
            // SingleInstance makes them resolve to the same object, so a model written through
            // UpdateTradeInfo is what GetModel returns.
            builder.RegisterType<SlotoCardsWallAskStorage>()
                .As<ISlotoCardsWallAskStorage>()
                .As<ISlotoCardsWallAskStorageMutable>()
                .SingleInstance();
            builder.RegisterType<SlotoCardsTradeArenaItemProvider>()
                .As<ISlotoCardsTradeArenaItemProvider>();

            // Unlike the other registrations, this one is tied by InScopeOf to the popup
            // presenter's type.
            builder.RegisterType<SlotoCardsWallAskScrollComponent>()
                .As<ISlotoCardsWallAskScrollComponent>()
                .InScopeOf(typeof(SlotoCardsWallAskPopupPresenter));

            builder.RegisterType<SlotoCardsWallAskPopupPresenter>();
            builder.RegisterType<SlotoCardsWallAskPopupInteractor>().As<ISlotoCardsWallAskPopupInteractor>();

            // The concrete popup is ExternallyOwned, so the container does not dispose it, while
            // its interface is resolved through CreateView rather than by direct construction.
            builder.RegisterType<SlotoCardsWallTradeScreenPopup>()
                .ExternallyOwned();
            builder.Register(c => c.CreateView<SlotoCardsWallTradeScreenPopup>())
                .As<ISlotoCardsWallTradeScreenPopup>();
            // These view parts are ExternallyOwned too, so ending the scope does not dispose them.
            builder.RegisterType<SlotoCardsTradeArenaItem>()
                .ExternallyOwned();
            builder.RegisterType<SlotoCardsTradeArenaCardView>()
                .ExternallyOwned();
            builder.RegisterType<SlotoCardsTradeArenaSliderContainer>()
                .ExternallyOwned();
            builder.RegisterType<SlotoCardsTradeArenaSlider>()
                .ExternallyOwned();
        }
    }
}
