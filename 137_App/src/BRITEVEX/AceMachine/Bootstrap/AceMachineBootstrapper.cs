// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine.
using Autofac;
using BRITEVEX.AceMachine.Bootstrap.Command;
using BRITEVEX.AceMachine.Common.Service.Services;
using BRITEVEX.AceMachine.Game.View;
using BRITEVEX.AceMachine.AlbumIndication.View;
using BRITEVEX.AceMachine.InfoScreen.View;
using BRITEVEX.AceMachine.Reel.View;
using BRITEVEX.AceMachine.Root.Command;
using BRITEVEX.AceMachine.Root.Presenter;
using BRITEVEX.AceMachine.Root.Storage;
using BRITEVEX.AceMachine.WinningScreen.View;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.FeatureMachineCommon.Common.Service.Services;
using EventBus.Extensions.Commands;

namespace BRITEVEX.AceMachine.Bootstrap
{
    /// <summary>
    /// Registers the machine's long-lived services and the event bus commands ("BRITEVEX.AceMachine": OpenAceMachine,
    /// GetAceMachineBalance) in the parent container. Each opening's types are registered by AceMachineBuilder.
    /// </summary>
    public class AceMachineBootstrapper : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<AceMachineBuilder>().As<IAceMachineBuilder>();

            // A single instance, so a newer opening can dispose an unfinished one.
            builder.RegisterType<AceMachineFeatureStorage>().As<IAceMachineFeatureStorage>().SingleInstance();
            builder.RegisterType<AceMachineRootPresenter>();

            // The machine service's client, shared with the trophy machine, by album id.
            builder.RegisterType<MachineApi>().As<IAceMachineApi>().InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<AceMachineCommandsBinder>()
                .AsSelf()
                .As<IEventBusCommandsBinder>()
                .SingleInstance();

            builder.RegisterType<OpenAceMachineEventBusCommand>()
                .AsSelf()
                .As<IEventBusCommand>();

            builder.RegisterType<OpenAceMachineCommand>().As<IOpenAceMachineCommand>();

            builder.RegisterType<GetAceMachineBalanceEventBusCommand>()
                .AsSelf()
                .As<IEventBusCommand>();

            RegisterViews(builder);
        }

        private static void RegisterViews(ContainerBuilder builder)
        {
            // Views are not disposed by the container: whoever shows them releases them.
            builder.RegisterType<AceMachineGameView>().ExternallyOwned();
            builder.RegisterType<AceMachineReelView>().ExternallyOwned();
            builder.RegisterType<AceMachineInfoScreenView>().ExternallyOwned();
            builder.RegisterType<AceMachineWinningScreenView>().ExternallyOwned();
            builder.RegisterType<AceMachineWinningScreenBigItemView>().ExternallyOwned();
            builder.RegisterType<AceMachineWinningScreenSmallItemView>().ExternallyOwned();
            builder.RegisterType<AceMachineAlbumIndicationView>().ExternallyOwned();
        }
    }
}
