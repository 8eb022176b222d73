/*
 * Registers every component of the mascot module with an Autofac ContainerBuilder, mostly as a
 * concrete type bound to the interface consumers ask for. Seven stateful components live once per
 * lifetime scope carrying the given tag, so all consumers in that scope share them. They are
 * ClansMascotFeatureStorage, ClansMascotStorage, MascotChallengeStorage, MascotTutorialStorage,
 * RandomProvider, MascotItemReceivedMessagingService and
 * MascotItemReceivedProcessedRewardsStorage. Everything else is created fresh on each resolve.
 * ClansMascotRootController, ClansMascotCharacterView and ClansMascotErrorPopup are externally
 * owned and never disposed by the container.
 */
using Autofac;
using SF.Common.Utils;
using BRITEVEX.ClansMascot.Character.Bootstrap;
using BRITEVEX.ClansMascot.Character.Root;
using BRITEVEX.ClansMascot.Character.ItemReceivedRestoring.Presenter;
using BRITEVEX.ClansMascot.Character.ItemReceivedRestoring.Interactor;
using BRITEVEX.ClansMascot.Character.View;
using BRITEVEX.ClansMascot.Character.Tutorial.View;
using BRITEVEX.ClansMascot.Character.Tutorial.View.Presenter;
using BRITEVEX.ClansMascot.Character.Tutorial.Interactor;
using BRITEVEX.ClansMascot.Character.Tutorial.ByeTutorial.View;
using BRITEVEX.ClansMascot.Character.Tutorial.ByeTutorial.View.Presenter;
using BRITEVEX.ClansMascot.Character.View.Presenter;
using BRITEVEX.ClansMascot.Character.Data;
using BRITEVEX.ClansMascot.Character.ItemList;
using BRITEVEX.ClansMascot.Character.ItemList.View;
using BRITEVEX.ClansMascot.Character.ItemList.Model;
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Storage;
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Command;
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Interactor;
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Presenter;
using BRITEVEX.ClansMascot.Character.ItemReceivedRestoring;
using BRITEVEX.ClansMascot.Character.State.Presenter;
using BRITEVEX.ClansMascot.Command;
using BRITEVEX.ClansMascot.Common.Api;
using BRITEVEX.ClansMascot.Common.Command;
using BRITEVEX.ClansMascot.Common.ModelBuilder;
using BRITEVEX.ClansMascot.Common.Model;
using BRITEVEX.ClansMascot.Common.Service;
using BRITEVEX.ClansMascot.Common.Provider;
using BRITEVEX.ClansMascot.Common.Storage;
using BRITEVEX.ClansMascot.Common.View;
using BRITEVEX.ClansMascot.Common.View.Presenter;
using BRITEVEX.ClansMascot.Common.Interactor;
using BRITEVEX.ClansMascot.Root;
using BRITEVEX.ClansMascot.ShowItemReceived.Command;
using BRITEVEX.ClansMascot.ShowItemReceived.Bootstrap;
using BRITEVEX.ClansMascot.ShowXPReceived.Command;
using BRITEVEX.ClansMascot.ShowXPReceived.Bootstrap;
using BRITEVEX.ClansMascot.Common.SyncViewContext;
using BRITEVEX.ClansMascot.PrepareItemReceived.Command;
using BRITEVEX.ClansMascot.PrepareItemReceived.Model;
using BRITEVEX.ClansMascot.PrepareItemReceived.Service;
using BRITEVEX.ClansMascot.PrepareItemReceived.Storage;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Viper;
using BRITEVEX.ClansMascot.Character.Loading.Presenter;
using BRITEVEX.ClansMascot.Character.Loading.Interactor;

namespace BRITEVEX.ClansMascot.Bootstrap
{
    internal class ClansMascotBootstrapper : IRestartableModuleBootstrapper
    {
        /// <summary>
        /// The scope argument is a lifetime-scope tag. Per-tag components resolve only inside a
        /// scope carrying that tag or one nested in it, and Autofac throws if they are requested
        /// anywhere else. Because this method only registers, the order of calls matters solely for
        /// a service registered twice, where Autofac defaults to the later registration.
        /// </summary>
        public void Register(string scope, ContainerBuilder builder)
        {
            // Not bound to an interface, so callers resolve the concrete controller. Being
            // externally owned, its disposal is the resolver's job.
            builder.RegisterType<ClansMascotRootController>().ExternallyOwned();
            builder.RegisterType<CheckMascotStateEventBusCommand>()
                .As<ICheckMascotStateEventBusCommand>();
            builder.RegisterType<InitAndRunMascotEventBusCommand>()
                .As<IInitAndRunMascotEventBusCommand>();
            builder.RegisterType<ClansMascotBuilder>()
                .As<IClansMascotBuilder>();
            builder.RegisterType<ClansMascotFeatureVerificator>()
                .As<IClansMascotFeatureVerificator>();
            // Shared per tagged scope. A new scope with the same tag starts with a new instance,
            // not the old one's contents.
            builder.RegisterType<ClansMascotFeatureStorage>()
                .As<IClansMascotFeatureStorage>()
                .InstancePerMatchingLifetimeScope(scope);
            //Services
            builder.RegisterType<MascotInfoProvider>().As<IMascotInfoProvider>();
            builder.RegisterType<MascotAssetsProvider>().As<IMascotAssetsProvider>();
            builder.RegisterType<MascotChallengeInfoProvider>().As<IMascotChallengeInfoProvider>();
            builder.RegisterType<ClansMascotApi>().As<IClansMascotApi>();
            builder.RegisterType<ClansMascotService>().As<IClansMascotService>();
            builder.RegisterType<ClansMascotInfoModelBuilder>().As<IClansMascotInfoModelBuilder>();
            builder.RegisterType<ClansMascotDtoEnumConverter>().As<IClansMascotDtoEnumConverter>();
            // These update commands carry no lifetime modifier, so each resolve creates a new
            // command and a command instance is never reused.
            builder.RegisterType<UpdateClansMascotInfoCommand>().As<IUpdateClansMascotInfoCommand>();
            builder.RegisterType<UpdateMascotChallengeInfoCommand>().As<IUpdateMascotChallengeInfoCommand>();
            builder.RegisterType<UpdateMascotTutorialInfoCommand>().As<IUpdateMascotTutorialInfoCommand>();
            builder.RegisterType<UpdateMascotFullInfoCommand>().As<IUpdateMascotFullInfoCommand>();
            builder.RegisterType<ShowClansMascotErrorPopupCommand>().As<IShowClansMascotErrorPopupCommand>();
            // Registering both interfaces on one component makes the read-only and mutable
            // interfaces of the storage one object per tagged scope. Two separate registrations
            // would produce two instances, and writes through the mutable interface would not show
            // up to readers.
            builder.RegisterType<ClansMascotStorage>()
                .As<IClansMascotStorage>()
                .As<IClansMascotStorageMutable>()
                .InstancePerMatchingLifetimeScope(scope);
            // The challenge storage uses the same single shared object for its read and write
            // interfaces.
            builder.RegisterType<MascotChallengeStorage>()
                .As<IMascotChallengeStorage>()
                .As<IMascotChallengeStorageMutable>()
                .InstancePerMatchingLifetimeScope(scope);
            // The tutorial storage is registered the same way.
            builder.RegisterType<MascotTutorialStorage>()
                .As<IMascotTutorialStorage>()
                .As<IMascotTutorialStorageMutable>()
                .InstancePerMatchingLifetimeScope(scope);
            // One instance per tagged scope, so any internal state it has is shared by all its
            // consumers there.
            builder.RegisterType<RandomProvider>()
                .As<IRandomProvider>()
                .InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<MascotShowItemReceivedRootCommand>()
                .As<IMascotShowItemReceivedRootCommand>();
            builder.RegisterType<MascotShowItemReceivedBuilder>()
                .As<IMascotShowItemReceivedBuilder>();
            builder.RegisterType<MascotXpReceivedRootCommand>()
                .As<IMascotXpReceivedRootCommand>();
            builder.RegisterType<MascotShowXpReceivedBuilder>()
                .As<IMascotShowXpReceivedBuilder>();
            builder.RegisterType<MascotSyncPopupContext>()
                .As<IMascotSyncPopupContext>();
            builder.RegisterType<MascotItemReceivedMessagePrepareCommand>()
                .As<IMascotItemReceivedMessagePrepareCommand>();
            builder.RegisterType<MascotItemMessagingModelBuilder>()
                .As<IMascotItemMessagingModelBuilder>();
            // Shared per tagged scope rather than rebuilt per resolve, so all its consumers in the
            // scope reach the same instance.
            builder.RegisterType<MascotItemReceivedMessagingService>()
                .As<IMascotItemReceivedMessagingService>()
                .InstancePerMatchingLifetimeScope(scope);
            // Lives as long as the tagged scope, so what it records persists across separate
            // resolves until that scope is disposed.
            builder.RegisterType<MascotItemReceivedProcessedRewardsStorage>()
                .As<IMascotItemReceivedProcessedRewardsStorage>()
                .InstancePerMatchingLifetimeScope(scope);
            //Interactor
            builder.RegisterType<MascotInfoInteractor>()
                .As<IMascotInfoInteractor>();
            builder.RegisterType<MascotTutorialInteractor>()
                .As<IMascotTutorialInteractor>();

            //Presenter
            builder.RegisterType<ClansMascotCharacterPresenter>();
            //View
            builder.RegisterType<ClansMascotCharacterView>()
                .ExternallyOwned();
            // Both loading-animation presenters are concrete-only, default-lifetime registrations,
            // so each resolve gives a new presenter.
            builder.RegisterType<MascotHolderLoadingAnimationPresenter>();
            builder.RegisterType<MascotScreenLoadingAnimationPresenter>();
            // The container creates the popup but, because it is externally owned, leaves its
            // disposal to the caller.
            builder.RegisterType<ClansMascotErrorPopup>()
                .ExternallyOwned();
            builder.RegisterType<MascotErrorPopupAssetsInteractor>()
                .As<IMascotErrorPopupAssetsInteractor>();
        }
    }
}
