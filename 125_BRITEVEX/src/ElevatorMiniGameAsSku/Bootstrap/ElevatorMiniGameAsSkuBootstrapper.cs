/*
 * Wires the feature's top-level services into Autofac: the module starter, the root controller,
 * the feature builder, the unavailable-popup command, the assets loader, the inbox collect command
 * and the popup views. The lifetimes are chosen per registration. The starter is a singleton, and
 * the feature builder lives once per "Authenticated" scope. Controllers and views are
 * ExternallyOwned, so whoever creates them must dispose them.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.ElevatorMiniGameAsSku.Common.AssetsLoading;
using BRITEVEX.ElevatorMiniGameAsSku.Common.Command;
using BRITEVEX.ElevatorMiniGameAsSku.Common.Popup;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.PlayNow.View;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.GameUnavailable.Command;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.GameUnavailable.View;
using BRITEVEX.PlayerProfile.API.Interface;

namespace BRITEVEX.ElevatorMiniGameAsSku.Bootstrap
{
    public class ElevatorMiniGameAsSkuBootstrapper : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // SingleInstance gives one starter for the whole container, shared by every resolver
            // of IFeatureModuleStartable.
            builder
                .RegisterType<ElevatorMiniGameAsSkuFeatureModuleStarter>()
                .As<BRITEVEX.Orchestrator.Registration.IFeatureModuleStartable>()
                .SingleInstance();
                
            // ExternallyOwned stops Autofac from disposing the controller when its lifetime scope
            // ends, so its creator owns disposal.
            builder
                .RegisterType<ElevatorMiniGameAsSkuRootController>()
                .ExternallyOwned();
            
            // One builder per lifetime scope tagged "Authenticated". Resolving it from a scope
            // without that tag in its ancestry fails.
            builder
                .RegisterType<ElevatorMiniGameAsSkuFeatureBuilder>()
                .As<IElevatorMiniGameAsSkuFeatureBuilder>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            //GameUnavailablePopup
            builder.RegisterType<ElevatorMiniGameShowUnavailablePopupCommand>()
                .As<IElevatorMiniGameShowUnavailablePopupCommand>();
            
            //Common
            builder
                .RegisterType<ElevatorMiniGameAsSkuAssetsLoadingInteractor>()
                .As<IElevatorMiniGameAsSkuAssetsLoadingInteractor>();
                
            // Exposed only through IInboxSpecificCollectBonusCommand, so it is reached as one of
            // the inbox's bonus-type-specific collect commands.
            builder
                .RegisterType<ElevatorMiniGameInboxCollectCommand>()
                .As<IInboxSpecificCollectBonusCommand>();
            
            // An open generic registration, so any closed
            // ShowPopupDependingOnApplicationStateComponent<T> can be resolved without registering
            // it separately.
            builder
                .RegisterGeneric(typeof(ShowPopupDependingOnApplicationStateComponent<>))
                .ExternallyOwned();
            
            RegisterView(builder);
        }

        private void RegisterView(ContainerBuilder builder)
        {
            builder
                .RegisterType<PlayElevatorMiniGameNowPopup>()
                .ExternallyOwned();

            builder
                .RegisterType<ElevatorMiniGameUnavailablePopup>()
                .ExternallyOwned();
        }
    }
}
