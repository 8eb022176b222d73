/*
 * Autofac module that registers the wall feature's types. These cover the starter and root
 * controller, HTTP-style APIs, model builders, services, controllers, presenters, views, trade
 * types and message providers, plus two event-bus commands. Types without a lifetime call get
 * Autofac's default of a new instance per resolve. Types marked ExternallyOwned are not disposed
 * by the container, so whoever creates them must release them. Several services in this module are
 * registered against one interface; resolving that interface as an IEnumerable yields all of them,
 * while a single resolve yields the last one registered.
 */
using Autofac;
using EventBus.Events.Data;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.Challenge;
using BRITEVEX.Wall.Challenge.Model;
using BRITEVEX.Wall.Challenge.UI;
using BRITEVEX.Wall.ClansMascot;
using BRITEVEX.Wall.ClansMascot.Provider;
using BRITEVEX.Wall.ClansMascot.UI;
using BRITEVEX.Wall.Config;
using BRITEVEX.Wall.Contracts;
using BRITEVEX.Wall.Main.Command;
using BRITEVEX.Wall.Main.Controller;
using BRITEVEX.Wall.Main.Monitor;
using BRITEVEX.Wall.Main.Presenter;
using BRITEVEX.Wall.Main.Presenter.ContextMenu;
using BRITEVEX.Wall.Main.Presenter.Stickers;
using BRITEVEX.Wall.Main.Presenter.TradeContainer;
using BRITEVEX.Wall.Main.UI;
using BRITEVEX.Wall.Main.UI.Contract;
using BRITEVEX.Wall.Main.UI.ContextMenu;
using BRITEVEX.Wall.Main.UI.Stickers;
using BRITEVEX.Wall.Main.UI.TradeContainer;
using BRITEVEX.Wall.Main.ViewModel;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.ClansMascot.Model;
using BRITEVEX.Wall.Provider;
using BRITEVEX.Wall.Service;
using BRITEVEX.Wall.Tournament.Provider;
using BRITEVEX.Wall.Tournament.UI;
using BRITEVEX.Wall.WallApi;
using BRITEVEX.Wall.WallTrade;
using BRITEVEX.Wall.WallTrade.Api;
using BRITEVEX.Wall.WallTrade.Command;
using BRITEVEX.Wall.WallTrade.Controller;
using BRITEVEX.Wall.WallTrade.Model;
using BRITEVEX.Wall.WallTrade.Model.Ask;
using BRITEVEX.Wall.WallTrade.Presenter;
using BRITEVEX.Wall.WallTrade.Service;
using BRITEVEX.Wall.WallTrade.UI;

namespace BRITEVEX.Wall.Registration
{
    public class WallModule: IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // Exposed only as IFeatureModuleStartable, so one shared starter comes from the root
            // container; it cannot be resolved by its concrete type.
            builder.RegisterType<WallStarter>().As<IFeatureModuleStartable>().SingleInstance();
            // Resolved by its concrete type in WallStarter.BuildRootController. Because it is
            // ExternallyOwned, the controller infrastructure, not the container, must dispose it.
            builder.RegisterType<WallRootController>().ExternallyOwned();
            // One settings instance for the container's lifetime, so every consumer sees the same
            // values.
            builder.RegisterType<WallSettings>().SingleInstance();
            
            // The four API types use the default lifetime, so every consumer receives its own
            // instance.
            builder.RegisterType<SendingWallMessageApi>().As<ISendingWallMessageApi>();
            builder.RegisterType<GettingWallMessagesApi>().As<IGettingWallMessagesApi>();
            builder.RegisterType<WallUnreadGettingApi>().As<IWallUnreadGettingApi>();
            builder.RegisterType<WallUnreadAcknowledgingApi>().As<IWallUnreadAcknowledgingApi>();
            
            // Registered as itself. Its constructor receives every IWallMessageModelProvider
            // registered below as one IEnumerable, which it turns into a dictionary keyed by
            // message type.
            builder.RegisterType<GettingWallMessagesResponseModelBuilder>();
            // Registered as itself, so it is resolved only by its concrete type.
            builder.RegisterType<InputRawMessageModelBuilder>();
            builder.RegisterType<WallUnreadMessagesBuilder>();
            // From here, builders registered with As<...> are resolvable only through their
            // interface, while those without As<...>, such as the status and payload builders, are
            // resolvable only by concrete type.
            builder.RegisterType<WallUserModelBuilder>().As<IWallUserModelBuilder>();
            builder.RegisterType<WallTradeRequestPayloadModelBuilder>().As<IWallTradeRequestPayloadModelBuilder>();
            builder.RegisterType<WallTradeStatusModelBuilder>();
            builder.RegisterType<WallTradePayloadModelBuilder>();
            builder.RegisterType<WallMessagesReceivedCounterModelBuilder>().As<IWallMessagesReceivedCounterModelBuilder>();
            builder.RegisterType<WallClansMascotItemUpdatedModelBuilder>().As<IWallClansMascotItemUpdatedModelBuilder>();
            
            builder.RegisterType<SendingWallMessageService>().As<ISendingWallMessageService>();
            builder.RegisterType<GettingWallMessageService>().As<IGettingWallMessageService>();
            // One instance per lifetime scope tagged "Authenticated". Resolving it from a scope
            // without that tag in its ancestry throws, and each new authenticated scope gets a
            // fresh instance.
            builder.RegisterType<ReceivingWallMessagesService>().As<IReceivingWallMessagesService>().InstancePerMatchingLifetimeScope("Authenticated");
            // ExternallyOwned, so a disposable counter service is not disposed when its scope
            // ends; its owner must do that.
            builder.RegisterType<WallMessagesCounterService>().As<IWallMessagesCounterService>().ExternallyOwned();
            // Shares the "Authenticated" scope rule above, so users info lives and dies with the
            // authenticated session scope.
            builder.RegisterType<WallUsersInfoService>().As<IWallUsersInfoService>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<WallServices>().As<IWallServices>();
            builder.RegisterType<WallUnreadGettingService>().As<IWallUnreadGettingService>();
            builder.RegisterType<WallUnreadAcknowledgingService>().As<IWallUnreadAcknowledgingService>();
            builder.RegisterType<WallMessageBuildingService>().As<IWallMessageBuildingService>();
            
            // Controllers, presenters and views registered as ExternallyOwned get a new instance
            // per resolve, and the container keeps no reference for disposal.
            builder.RegisterType<WallUnreadCounterController>().ExternallyOwned();
            builder.RegisterType<WallMessagesNotifyController>().ExternallyOwned();
            builder.RegisterType<WallMainController>().ExternallyOwned();
            builder.RegisterType<WallClanChallengeItemsController>().ExternallyOwned();
            
            builder.RegisterType<WallMainPopupPresenter>().ExternallyOwned();
            builder.RegisterType<WallMainScrollBuilder>().ExternallyOwned();
            builder.RegisterType<WallTopPanelPresenter>().ExternallyOwned();
            builder.RegisterType<WallTabPresenter>().ExternallyOwned();
            
            builder.RegisterType<WallStickersController>().ExternallyOwned();
            builder.RegisterType<WallStickersPresenter>().ExternallyOwned();

            builder.RegisterType<WallContextMenuController>().ExternallyOwned();
            builder.RegisterType<WallContextMenuPresenter>().ExternallyOwned();
            
            // Consumers receive a new view model per resolve through the interface.
            builder.RegisterType<WallMainViewModel>().As<IWallMainViewModel>();
            
            // Registered as itself, so it is resolved only by its concrete type.
            builder.RegisterType<WallTradeRequestMessageTextsBuilder>();
            builder.RegisterType<WallTradeContainerController>().ExternallyOwned();
            builder.RegisterType<WallTradeContainerInfoProvider>().As<IWallTradeContainerInfoProvider>();
            builder.RegisterType<WallTradeContainerFeatureExpiredMonitor>().As<IWallTradeContainerFeatureExpiredMonitor>();
            builder.RegisterType<WallOpenFeatureForAskCommand>().As<IWallOpenFeatureForAskCommand>();
            builder.RegisterType<WallOpenTradeFeatureAnalyticsCommand>().As<IWallOpenTradeFeatureAnalyticsCommand>();
            builder.RegisterType<WallTradeContainerPresenter>().ExternallyOwned();
            builder.RegisterType<WallTradeContainerFeaturePresenter>().ExternallyOwned();

            builder.RegisterType<WallPasteLogicPresenter>().ExternallyOwned();
            builder.RegisterType<WallKeyboardViewComponent>().ExternallyOwned();
            
            builder.RegisterType<WallCollectBonusCommand>().As<IWallCollectBonusCommand>();
            builder.RegisterType<WallStickersConfigProvider>().As<IWallStickersConfigProvider>();

            // All three processors share one interface. Injecting
            // IEnumerable<IWallMessageNotifyProcessor> yields all three, while a single resolve
            // returns only WallClansMascotXpInfoProcessor, the last one registered.
            builder.RegisterType<WallChallengeStateInfoNotifyProcessor>().As<IWallMessageNotifyProcessor>();
            builder.RegisterType<WallChallengeUserStatusNotifyProcessor>().As<IWallMessageNotifyProcessor>();
            builder.RegisterType<WallClansMascotXpInfoProcessor>().As<IWallMessageNotifyProcessor>();
            
            // Views and event-bus commands are registered in separate helpers, called here before
            // the trade registrations.
            RegisterViews(builder);
            RegisterCommands(builder);
            
            // One registration serves two interfaces. With the default lifetime, resolving each
            // interface still creates a separate convertor instance.
            builder.RegisterType<WallTradeConvertor>().As<IWallTradeConvertor>()
                .As<IWallTradeFeatureChecker>();
            builder.RegisterType<WallSendTradeItemCommand>().As<IWallSendTradeItemCommand>();
            builder.RegisterType<WallSendTradeItemService>().As<IWallSendTradeItemService>();
            builder.RegisterType<WallSendTradeItemApi>().As<IWallSendTradeItemApi>();
            builder.RegisterType<WallTradeItemResultModelBuilder>().As<IWallTradeItemResultModelBuilder>();
            builder.RegisterType<WallTradeAskApi>().As<IWallTradeAskApi>();
            // Resolvable both through the interface and by concrete type; each resolve creates a
            // new instance.
            builder.RegisterType<WallTradeAskService>().As<IWallTradeAskService>().AsSelf();
            builder.RegisterType<WallTradeAskInfoBuilder>();
            builder.RegisterType<WallTradeFeatureAskModelBuilder>();
            builder.RegisterType<WallJoinInviteCommand>().As<IWallJoinInviteCommand>();
            builder.RegisterType<WallTradeActiveRequestController>().ExternallyOwned();
            builder.RegisterType<WallTradeActiveRequestService>().As<IWallTradeActiveRequestService>();
            
            //Providers
            builder.RegisterType<WallStatusMessageModelProvider>().As<IWallMessageModelProvider>();
            builder.RegisterType<WallBonusMessageModelProvider>().As<IWallMessageModelProvider>();
            builder.RegisterType<WallTextMessageModelProvider>().As<IWallMessageModelProvider>();
            builder.RegisterType<WallRequestMessageModelProvider>().As<IWallMessageModelProvider>();
            builder.RegisterType<WallTradeRequestModelProvider>().As<IWallMessageModelProvider>();
            builder.RegisterType<WallTradeStatusModelProvider>().As<IWallMessageModelProvider>();
            builder.RegisterType<WallStickerModelProvider>().As<IWallMessageModelProvider>();
            // AsSelf lets code depend on the concrete challenge provider directly. That resolve
            // creates a separate instance from the one inside the provider list.
            builder.RegisterType<WallChallengeModelProvider>().As<IWallMessageModelProvider>().AsSelf();
            builder.RegisterType<WallChallengeBonusModelProvider>().As<IWallMessageModelProvider>();
            builder.RegisterType<WallTournamentModelProvider>().As<IWallMessageModelProvider>();
            // Message provider for sending
            builder.RegisterType<WallSendMessageProvider>().As<IWallSendMessageProvider>();
            
            // Registered after the sending provider but under the same interface as the earlier
            // message providers, so they join the same provider collection.
            builder.RegisterType<ClansMascotItemReceivedModelProvider>().As<IWallMessageModelProvider>();
            builder.RegisterType<ClansMascotItemUpgradedModelProvider>().As<IWallMessageModelProvider>();
            builder.RegisterType<ClansMascotProgressionReceivedModelProvider>().As<IWallMessageModelProvider>();

            // Asset lookup used when building messages; a new instance per resolve.
            builder.RegisterType<WallMessageAssetsProvider>().As<IWallMessageAssetsProvider>();
        }

        /// <summary>
        /// Every view type here is ExternallyOwned, so the UI code that creates a view is
        /// responsible for disposing it.
        /// </summary>
        private void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<WallBonusMessageItem>().ExternallyOwned();
            builder.RegisterType<WallMainPopup>().ExternallyOwned();
            builder.RegisterType<WallReceivedTextItem>().ExternallyOwned();
            builder.RegisterType<WallSendTextItem>().ExternallyOwned();
            builder.RegisterType<WallStatusMessageItem>().ExternallyOwned();
            builder.RegisterType<WallRequestMessageItem>().ExternallyOwned();
            builder.RegisterType<WallTradeRequestMessageItem>().ExternallyOwned();
            builder.RegisterType<WallStickerInPanelView>().ExternallyOwned();
            builder.RegisterType<WallReceivedStickerItem>().ExternallyOwned();
            builder.RegisterType<WallSentStickerItem>().ExternallyOwned();
            builder.RegisterType<WallTradeContainerFeatureView>().ExternallyOwned();
            builder.RegisterType<WallChallengeMessageItem>().ExternallyOwned();
            builder.RegisterType<WallChallengeBonusMessageItem>().ExternallyOwned();
            builder.RegisterType<WallTabItemView>().ExternallyOwned();
            builder.RegisterType<WallContextMenuView>().ExternallyOwned();
            builder.RegisterType<WallTournamentMessageItem>().ExternallyOwned();
            builder.RegisterType<WallClansMascotMessageItem>().ExternallyOwned();
            builder.RegisterType<WallClansMascotProgressionMessageItem>().ExternallyOwned();
        }

        /// <summary>
        /// Exposes the two status message commands over the event bus under the "BRITEVEX.Wall"
        /// namespace. Both take the same request DTO and return no value.
        /// </summary>
        private void RegisterCommands(ContainerBuilder container)
        {
            // Maps the "SendStatusMessage" name to its command handler; UnitSerializable is the
            // result type, so callers get no payload back.
            container.RegisterCommand<
                    SendStatusMessageEventBusRequestDto,
                    UnitSerializable,
                    SendStatusMessageEventBusCommand>("BRITEVEX.Wall", "SendStatusMessage", null);
            // Same request DTO and namespace as above; only the command name and handler type
            // differ.
            container.RegisterCommand<
                    SendStatusMessageEventBusRequestDto,
                    UnitSerializable,
                    SendStatusMessageWithoutUnreadCounterEventBusCommand>("BRITEVEX.Wall", "SendStatusMessageWithoutUnreadCounter", null);
        }
    }
}
