/*
 * Adds the trophy machine's module-level registrations to an Autofac container builder. These
 * cover the builder that creates per-opening presentations, the feature storage, the machine API,
 * the event-bus command binder with its two bus commands, and the view and skin types. Register
 * only adds registrations, so it has to run before the container is built. The services for each
 * machine opening are registered separately, in TrophyMachineBuilder.MachineConfiguration.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.FeatureMachineCommon.Bootstrap.Common;
using BRITEVEX.FeatureMachineCommon.Bootstrap.Factories;
using BRITEVEX.FeatureMachineCommon.Common.Interactor;
using BRITEVEX.FeatureMachineCommon.Common.Model.ModelBuilders;
using BRITEVEX.FeatureMachineCommon.Common.Service.Services;
using BRITEVEX.FeatureMachineCommon.Common.Storage;
using BRITEVEX.FeatureMachineCommon.Game.Interactor;
using BRITEVEX.FeatureMachineCommon.InfoScreen.Interactor;
using BRITEVEX.FeatureMachineCommon.Loading.Interactor;
using BRITEVEX.FeatureMachineCommon.Reel.Interactor;
using BRITEVEX.FeatureMachineCommon.Reel.View;
using BRITEVEX.FeatureMachineCommon.WinningScreen.Interactor;
using BRITEVEX.FeatureMachineCommon.ErrorHandling;
using BRITEVEX.TrophyMachine.Common.Interactor;
using BRITEVEX.TrophyMachine.Common.Service;
using BRITEVEX.TrophyMachine.Game.Interactor;
using BRITEVEX.TrophyMachine.Game.Presenter;
using BRITEVEX.TrophyMachine.InfoScreen.Presenter;
using BRITEVEX.TrophyMachine.InfoScreen.View;
using BRITEVEX.TrophyMachine.Loading.Presenter;
using BRITEVEX.TrophyMachine.Reel.Presenter;
using BRITEVEX.TrophyMachine.Reel.View;
using BRITEVEX.TrophyMachine.Reel.View.Factory;
using BRITEVEX.TrophyMachine.Root.Command;
using BRITEVEX.TrophyMachine.Root.Presenter;
using BRITEVEX.TrophyMachine.Root.Storage;
using BRITEVEX.TrophyMachine.WinningScreen.Presenter;
using BRITEVEX.TrophyMachine.WinningScreen.View;
using Monosyne.Scene.V3;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.Skins;
using EventBus.Extensions.Commands;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.FeatureMachineCommon.Bootstrap.Factories.Model;
using BRITEVEX.FeatureMachineCommon.Common.Model.Interactor;
using BRITEVEX.FeatureMachineCommon.Common.Storage.Session;
using BRITEVEX.FeatureMachineCommon.ErrorHandling.Presenter;
using BRITEVEX.TrophyMachine.AlbumIndication.View;
using BRITEVEX.TrophyMachine.Bootstrap.Command;
using BRITEVEX.TrophyMachine.Common.Events;
using BRITEVEX.TrophyMachine.ErrorHandling;
using BRITEVEX.TrophyMachine.Game.SkinBuilder;
using BRITEVEX.TrophyMachine.Game.View;
using BRITEVEX.Viper;
using BRITEVEX.EventBusExtensions.Commands.Topics;
using BRITEVEX.CommonViews.Popups;


namespace BRITEVEX.TrophyMachine.Bootstrap
{
    public class TrophyMachineBootstrapper : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<TrophyMachineBuilder>().As<ITrophyMachineBuilder>();

            // SingleInstance gives one storage for the whole container, shared by every machine
            // opening rather than recreated per presentation.
            builder.RegisterType<TrophyMachineFeatureStorage>().As<ITrophyMachineFeatureStorage>().SingleInstance();
            builder.RegisterType<TrophyMachineRootPresenter>();

            // Autofac creates one MachineApi per lifetime scope tagged "Authenticated" and fails
            // to resolve it outside such a scope. GetSpinBalanceEventBusCommand depends on
            // IMachineApi, so it shares that restriction.
            builder.RegisterType<MachineApi>().As<IMachineApi>().InstancePerMatchingLifetimeScope("Authenticated");

            // Singleton, so the binder's constructor and its topic bindings run at most once per
            // container. It is exposed both as itself and as IEventBusCommandsBinder.
            builder.RegisterType<TrophyMachineCommandsBinder>()
                .AsSelf()
                .As<IEventBusCommandsBinder>()
                .SingleInstance();

            // Registered with Autofac's default per-dependency lifetime, so each resolution builds
            // a new command with its own Result. It is exposed both as its concrete type and as
            // IEventBusCommand.
            builder.RegisterType<OpenTrophyMachineEventBusCommand>()
                .AsSelf()
                .As<IEventBusCommand>();

            builder.RegisterType<OpenTrophyMachineCommand>().As<IOpenTrophyMachineCommand>();

            // Same lifetime and exposure as the open command; each balance request that resolves
            // it gets a fresh instance.
            builder.RegisterType<GetSpinBalanceEventBusCommand>()
                .AsSelf()
                .As<IEventBusCommand>();

            RegisterViews(builder);
            RegisterSkins(builder);
        }

        private static void RegisterViews(ContainerBuilder builder)
        {
            // ExternallyOwned stops Autofac from disposing these views when their scope ends, so
            // whoever receives a view is responsible for its disposal.
            builder.RegisterType<MachineAnimationPopupViewBase>().ExternallyOwned();

            builder.RegisterType<TrophyMachineGameView>().ExternallyOwned();
            builder.RegisterType<TrophyMachineReelView>().ExternallyOwned();
            builder.RegisterType<TrophyMachineInfoScreenView>().ExternallyOwned();
            builder.RegisterType<TrophyMachineWinningScreenView>().ExternallyOwned();
            builder.RegisterType<TrophyMachineWinningScreenItemView>().ExternallyOwned();
            builder.RegisterType<TrophyMachineAlbumIndicationView>().ExternallyOwned();
        }

        private static void RegisterSkins(ContainerBuilder builder)
        {
            // Only the default skin builder is registered as ISkinBuilder here.
            builder.RegisterType<TrophySkinBuilderProvider>().As<ITrophySkinBuilderProvider>();
            builder.RegisterType<TrophyDefaultSkinBuilder>().As<ISkinBuilder>();
        }
    }
}
