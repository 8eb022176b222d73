/*
 * Builds the send-gift presentation tree. Each Build call creates a root with its own container on
 * top of the parent scope and scheduler. That container holds the given context and everything the
 * root presenter and its loading, duplicates-popup and gift-send stages resolve. The root's result
 * is an int array. The context's view context and controller are registered as externally owned,
 * so the new scope does not dispose them when it ends.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Album.Common.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.Card.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Common;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Error;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Gift.Interactor;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Gift.Presenter;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Loading.Interactor;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Loading.Presenter;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Interactor;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Presenter;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.View;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Root;
using BRITEVEX.SlotoCardsV2.API.SendGift;
using BRITEVEX.SlotoCardsV2.ErrorHandling.Bootstrap;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using SF.Common.Utils;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Bootstrap
{
    internal class CardsSendGiftBuilder : ICardsSendGiftBuilder
    {
        private readonly ILifetimeScope _parentScope;
        private readonly TaskScheduler _scheduler;

        public CardsSendGiftBuilder(
            ILifetimeScope parentScope,
            IThreadEnvironment threadEnvironment)
        {
            _parentScope = parentScope;
            // The scheduler is taken once from the thread environment and reused by every root
            // this builder creates.
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRootWithResult<int[]> Build(ISendCardGiftContext viewContext)
        {
            // The configuration lambda captures viewContext, so each root gets registrations for
            // its own context.
            return new PresentationBuilder(_parentScope, _scheduler)
                .SetConfiguration(b => Configuration(b, viewContext))
                .BuildWithResult<CardsSendGiftRootPresenter, int[]>();
        }

        private void Configuration(ContainerBuilder builder, ISendCardGiftContext context)
        {
            builder.RegisterInstance(context.ViewContext)
                .As<IViewContext>()
                .ExternallyOwned();
            
            // The context itself, unlike its view context and controller, is not marked as
            // externally owned.
            builder.RegisterInstance(context)
                .As<ISendCardGiftContext>();
            
            builder.RegisterInstance(context.Controller)
                .ExternallyOwned();
            
            builder.RegisterType<CardsSendGiftRootPresenter>();

            builder.RegisterType<CardsGiftSocialService>()
                .As<ICardsGiftSocialService>();
            
            builder.RegisterType<CardsSendGiftCommand>()
                .As<ICardsSendGiftCommand>();
            
            //region LOADING
            
                builder.RegisterType<CardsSendGiftLoadingPresenter>();
                builder.RegisterType<CardsSendGiftLoadingInteractor>()
                    .As<ICardsSendGiftLoadingInteractor>();
            
            //region END
            
            //region POPUP
            
                builder.RegisterType<CardsSendGiftDuplicatesPresenter>();
                builder.RegisterType<CardsGiftDuplicatesInteractor>()
                    .As<ICardsGiftDuplicatesInteractor>();
                // The popup view is created through ViewUtilities and shared within the scope of
                // the duplicates presenter, so everything resolved under that presenter gets the
                // same view instance.
                builder.Register((c => ViewUtilities.CreateView<CardsSendGiftPopupView>(c)))
                    .As<ICardsSendGiftPopupView>()
                    .InScopeOf(typeof(CardsSendGiftDuplicatesPresenter));
                
                builder.RegisterType<CardsSendGiftViewDataFactory>()
                    .As<ICardsSendGiftViewDataFactory>();
            
            //region END
            
            //region GIFT_SEND
            
                builder.RegisterType<CardsSendGiftInteractor>()
                    .As<ICardsSendGiftInteractor>();
                builder.RegisterType<CardsGiftPresenter>();
                // The shared error-handling registrations are added next to the error text
                // provider for this flow.
                SlotoCardsV2ErrorHandlingConfiguration.ConfigureBuilder(builder);
                builder.RegisterType<SendGiftErrorTextsProvider>()
                    .As<ISendGiftErrorTextsProvider>();
                // Any component that asks for a plain PopupTextDescriptor receives the provider's
                // duplicates texts.
                builder.Register(c => c.Resolve<ISendGiftErrorTextsProvider>().DuplicatesDescriptor)
                    .As<PopupTextDescriptor>();
            
            //region END
            
            AlbumCommonConfiguration.ConfigureBuilder(builder);
            // The common album and card registrations are added last. In Autofac a later
            // registration of the same service becomes the default, so this order decides which
            // one wins when registrations overlap.
            CardConfiguration.Configure(builder);
        }
    }
}
