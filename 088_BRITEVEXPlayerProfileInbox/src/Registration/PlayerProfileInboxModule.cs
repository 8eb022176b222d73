/*
 * Registers the inbox feature's types with Autofac. Views, controllers and SendButtonPresenter are
 * ExternallyOwned, so the container creates them but leaves disposing them to whoever resolves
 * them. Group and inner presenters are registered many times against two shared interfaces, so
 * resolving IEnumerable of either interface gives every implementation in registration order,
 * while resolving a single one gives the last registration. Model builders and commands have no
 * lifetime setting and so get a new instance on each resolve; the facade, model provider and event
 * aggregator get one instance per lifetime scope, and the gift-card statistics and analytics get
 * one per scope tagged "Authenticated".
 */
using Autofac;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PlayerProfile.Inbox.Analytics;
using BRITEVEX.PlayerProfile.Inbox.Command;
using BRITEVEX.PlayerProfile.Inbox.Command.Interface;
using BRITEVEX.PlayerProfile.Inbox.Controller;
using BRITEVEX.PlayerProfile.Inbox.Model;
using BRITEVEX.PlayerProfile.Inbox.Model.Builder;
using BRITEVEX.PlayerProfile.Inbox.Presenter;
using BRITEVEX.PlayerProfile.Inbox.Presenter.Group;
using BRITEVEX.PlayerProfile.Inbox.Presenter.InnerItem;
using BRITEVEX.PlayerProfile.Inbox.View;
using BRITEVEX.PlayerProfile.Inbox.View.Collect;
using BRITEVEX.PlayerProfile.Inbox.View.Page;
using BRITEVEX.PlayerProfile.UiCommon;


namespace BRITEVEX.PlayerProfile.Inbox.Registration
{
    public class PlayerProfileInboxModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            //FeatureModuleStartable
            builder.RegisterType<InboxModuleStarter>()
                .As<IFeatureModuleStartable>()
                .SingleInstance();

            #region Views

            // ExternallyOwned keeps the container from disposing these views when a lifetime scope
            // ends; whoever resolves them owns their cleanup.
            builder.RegisterType<InboxItemScrollView>()
                .ExternallyOwned();
            
            builder.RegisterType<InboxPageView>()
                .ExternallyOwned();
            
            builder.RegisterType<InboxNavigationView>()
                .ExternallyOwned();
            
            builder.RegisterType<InboxGroupItemView>()
                .ExternallyOwned();

            builder.RegisterType<InboxInnerItemView>()
                .ExternallyOwned();

            #endregion

            #region Controllers

            // Controllers are also ExternallyOwned; a new instance is made on each resolve, and
            // its lifetime is left to the code that resolved it.
            builder.RegisterType<InboxRootController>()
                .ExternallyOwned();

            builder.RegisterType<InboxPageController>()
                .ExternallyOwned();

            builder.RegisterType<InboxCollectController>()
                .ExternallyOwned();

            builder.RegisterType<InboxSendController>()
                .ExternallyOwned();

            builder.RegisterType<IconModelUpdateController>()
                .ExternallyOwned();

            builder.RegisterType<InboxBalanceAnimationController>()
                .ExternallyOwned();

            builder.RegisterType<InboxExtendGiftCardsController>()
                .ExternallyOwned();
            
            #endregion

            #region Presenters

            // The four group presenters share IInboxGroupPresenter as SingleInstance, so one
            // object of each serves every group row across all scopes and must hold no per-row
            // state.
            builder.RegisterType<InboxGroupStatePresenter>()
                .As<IInboxGroupPresenter>().SingleInstance();

            builder.RegisterType<InboxGroupTextsPresenter>()
                .As<IInboxGroupPresenter>().SingleInstance();

            builder.RegisterType<InboxGroupExpandArrowPresenter>()
                .As<IInboxGroupPresenter>().SingleInstance();

            builder.RegisterType<InboxGroupButtonsPresenter>()
                .As<IInboxGroupPresenter>().SingleInstance();



            // Twelve inner presenters share IInboxInnerPresenter; all but
            // InboxInnerTextsBonusPresenter are SingleInstance.
            builder.RegisterType<InboxInnerDynamicIconPresenter>()
                .As<IInboxInnerPresenter>().SingleInstance();

            builder.RegisterType<InboxInnerLastItemPresenter>()
                .As<IInboxInnerPresenter>().SingleInstance();

            builder.RegisterType<InboxCouponInnerTextsPresenter>()
                .As<IInboxInnerPresenter>().SingleInstance();

            // Unlike the other inner presenters, this one gets a separate instance in each
            // lifetime scope instead of one for the whole container.
            builder.RegisterType<InboxInnerTextsBonusPresenter>()
                .As<IInboxInnerPresenter>().InstancePerLifetimeScope();

            builder.RegisterType<InboxInnerImageBonusPresenter>()
                .As<IInboxInnerPresenter>().SingleInstance();

            builder.RegisterType<InboxInnerBonusExpirationTimerPresenter>()
                .As<IInboxInnerPresenter>().SingleInstance();

            builder.RegisterType<InboxCashbackInnerTextsPresenter>()
                .As<IInboxInnerPresenter>().SingleInstance();

            builder.RegisterType<InboxInnerButtonsPresenter>()
                .As<IInboxInnerPresenter>().SingleInstance();

            builder.RegisterType<InboxMysteryGiftBonusInnerPresenter>()
                .As<IInboxInnerPresenter>().SingleInstance();

            builder.RegisterType<InboxGiftCardsImagePresenter>()
                .As<IInboxInnerPresenter>().SingleInstance();

            builder.RegisterType<InboxPromoCodeInnerPresenter>()
                .As<IInboxInnerPresenter>().SingleInstance();

            builder.RegisterType<InboxXHuntInnerPresenter>()
                .As<IInboxInnerPresenter>().SingleInstance();

            // Not registered against any interface, so it is resolved as SendButtonPresenter
            // itself, with a new ExternallyOwned instance on each resolve.
            builder.RegisterType<SendButtonPresenter>()
                .ExternallyOwned();

            #endregion

            #region ServiceTmp

            // One InboxFacade per lifetime scope, exposed only as ISubFeatureFacade.
            builder.RegisterType<InboxFacade>()
                .As<ISubFeatureFacade>()
                .InstancePerLifetimeScope();
            

            #endregion

            #region Model

            // With no lifetime given, Autofac uses instance-per-dependency, so each resolve gets a
            // new builder.
            builder.RegisterType<InboxGroupsModelBuilder>().As<IInboxGroupModelBuilder>();
            builder.RegisterType<InboxInnerModelBuilder>().As<IInboxInnerModelBuilder>(); 

            #endregion

            #region Command

            // The commands are also instance-per-dependency; each resolve gets a new command
            // object.
            builder.RegisterType<InboxCollectCouponCommand>().As<IInboxCollectCouponCommand>();
            builder.RegisterType<InboxCollectBonusCommand>().As<IInboxCollectBonusCommand>();
            builder.RegisterType<InboxPlayMysteryGiftCommand>().As<IInboxPlayMysteryGiftCommand>();
            builder.RegisterType<InboxBatchCollectBonusesCommand>().As<IInboxBatchCollectBonusesCommand>();
            builder.RegisterType<InboxRedeemPromoCodeCommand>().As<IInboxRedeemPromoCodeCommand>();

            #endregion

            // One model provider per lifetime scope, so every component resolved from the same
            // scope shares the same inbox model.
            builder.RegisterType<InboxModelProvider>()
                .As<IInboxModelProvider>()
                .InstancePerLifetimeScope();
            
            // Registered as its own type with no interface, one per lifetime scope.
            builder.RegisterType<InboxEventAggregator>()
                .InstancePerLifetimeScope();
            
            
            // Both interfaces resolve to the same GiftCardStatistics object inside an
            // "Authenticated" scope, so data passed to the collector can be read back through the
            // provider; resolving it where no scope carries that tag fails.
            builder.RegisterType<GiftCardStatistics>()
                .As<IExtendGiftsStatisticsCollector>()
                .As<IExtendGiftsStatisticsProvider>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            
            // Also tied to the "Authenticated" scope tag; resolving it outside such a scope
            // throws.
            builder.RegisterType<ExtendGiftCardsAnalytics>()
                .As<IExtendGiftCardsAnalytics>()
                .InstancePerMatchingLifetimeScope("Authenticated");

        }
    }
}
