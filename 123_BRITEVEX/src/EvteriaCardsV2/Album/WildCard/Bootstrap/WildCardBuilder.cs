/*
 * Builds the wild card presentation: Build hands a configuration callback to a PresentationBuilder
 * that uses the parent lifetime scope and the thread environment's task scheduler, then resolves
 * WildCardRootPresenter as the root. The callback first applies the shared Viper, album common and
 * card configurations. It then registers the caller's context, the presenters, interactors,
 * service, model builders, views, error texts and timer parts. Views are created through
 * CreateView and bound with InScopeOf to the presenter type they serve.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne.Threading;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.SlotoCardsV2.Album.Card.Bootstrap;
using BRITEVEX.SlotoCardsV2.API.WildCard;
using BRITEVEX.SlotoCardsV2.Album.Common.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Error;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Loading.Interactor;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Loading.Presenter;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.Presenter;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Root;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Interactor;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Presenter;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Service;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.Bootstrap;
using BRITEVEX.SlotoCardsV2.ErrorHandling.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Bootstrap
{
    internal class WildCardBuilder : IWildCardBuilder
    {
        private readonly ILifetimeScope _parentScope;
        /// <summary>
        /// Taken from the thread environment at construction and passed to every
        /// PresentationBuilder this instance creates.
        /// </summary>
        private readonly TaskScheduler _scheduler;

        public WildCardBuilder(ILifetimeScope parentScope, IThreadEnvironment threadEnvironment)
        {
            _parentScope = parentScope;
            _scheduler = threadEnvironment.TaskScheduler;
        }

        /// <summary>
        /// Each call creates a new PresentationBuilder, so each context gets its own configuration
        /// pass.
        /// </summary>
        public PresentationRoot Build(IShowWildCardContext context)
        {
            return new PresentationBuilder(_parentScope, _scheduler)
                .SetConfiguration(b => Configuration(b, context))
                .Build<WildCardRootPresenter>();
        }

        private void Configuration(ContainerBuilder builder, IShowWildCardContext context)
        {
            // Shared configurations go first. In Autofac a later registration of the same service
            // becomes the default, so the registrations below take precedence over theirs.
            ViperConfiguration.ConfigureBuilder(builder);
            AlbumCommonConfiguration.ConfigureBuilder(builder);
            CardConfiguration.Configure(builder);
            // ExternallyOwned keeps Autofac from disposing the view context and the context when
            // the scope ends, leaving them with the caller.
            builder.RegisterInstance(context.ViewContext)
                .As<IViewContext>()
                .ExternallyOwned();
            builder.RegisterInstance(context)
                .As<IShowWildCardContext>()
                .ExternallyOwned();
            builder.RegisterType<WildCardRootPresenter>();
            builder.RegisterType<WildCardLoadingPresenter>();

            //interactors
            builder.RegisterType<WildCardLoadingInteractor>()
                .As<IWildCardLoadingInteractor>();

            //service
            builder.RegisterType<WildCardService>()
                .As<IWildCardService>();

            //presenters
            builder.RegisterType<WildCardPresenter>();
            builder.RegisterType<WildCardInteractor>()
                .As<IWildCardInteractor>();
            builder.RegisterType<WildCardBriefModelsBuilder>()
                .As<IWildCardBriefModelsBuilder>();
            builder.RegisterType<WildCardFullModelBuilder>()
                .As<IWildCardFullModelBuilder>();
            builder.RegisterType<WildCardExpiredPresenter>();
            // The expired view is made by CreateView at resolve time rather than by type, and
            // InScopeOf ties it to WildCardExpiredPresenter. The popup, confirmation and warning
            // views below follow the same pattern.
            builder
                .Register(c => c.CreateView<WildCardExpiredView>())
                .As<IWildCardExpiredView>()
                .InScopeOf(typeof(WildCardExpiredPresenter));

            //popup
            builder.RegisterType<WildCardPopupPresenter>();
            builder.RegisterType<WildCardsViewDataFactory>()
                .As<IWildCardsViewDataFactory>();
            builder
                .Register(c => c.CreateView<WildCardPopupView>())
                .As<IWildCardPopupView>()
                .InScopeOf(typeof(WildCardPopupPresenter));

            //confirmation
            builder.RegisterType<WildCardConfirmationPresenter>();
            builder
                .Register(c => c.CreateView<WildCardConfirmationPopup>())
                .As<IWildCardConfirmationView>()
                .InScopeOf(typeof(WildCardConfirmationPresenter));

            //warning
            builder
                .RegisterType<WildCardWarningPresenter>();
            builder
                .Register(c => c.CreateView<WildCardWarningOnCloseView>())
                .As<IWildCardWarningOnCloseView>()
                .InScopeOf(typeof(WildCardWarningPresenter));

            //errors
            SlotoCardsV2ErrorHandlingConfiguration.ConfigureBuilder(builder);
            builder.RegisterType<WildCardErrorTextsProvider>()
                .As<IWildCardErrorTextsProvider>();
            // Registers the descriptor as its own service, read from the error texts provider each
            // time it is resolved.
            builder.Register(c =>
                    c.Resolve<IWildCardErrorTextsProvider>()
                        .WildCardDescriptor);

            //timer
            builder.RegisterType<TimerPresenter>();
            // Wherever ITimeFormatter is resolved from these registrations, it is supplied by
            // WildCardExpirationTimeFormatter.
            builder.RegisterType<WildCardExpirationTimeFormatter>()
                .As<ITimeFormatter>();
            // CountDownTimer is registered as itself, with a new instance per resolve.
            builder.RegisterType<CountDownTimer>();

            //interactor
            builder.RegisterType<AlbumUrlResolver>()
                .As<IAlbumUrlResolver>();
        }
    }
} 
