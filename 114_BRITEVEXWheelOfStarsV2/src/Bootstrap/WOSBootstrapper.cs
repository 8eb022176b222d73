/*
 * Registers the feature's services, commands, views and analytics with an Autofac container
 * builder. Register forwards to the static Configuration, which registers the core services and
 * commands itself and then calls RegisterViews and RegisterAnalytics. Types registered with
 * SingleInstance share one object per container. Types with no lifetime call get Autofac's default
 * of a new instance for each resolution. ExternallyOwned types are created by the container but
 * never disposed by it.
 */
using Autofac;
using EventBus.Extensions.Commands;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.WheelOfStarsV2.Common.Service;
using BRITEVEX.WheelOfStarsV2.Root.Command;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.WheelOfStarsV2.Bootstrap.Command;
using BRITEVEX.WheelOfStarsV2.Root.Storage;

// ReSharper disable once CheckNamespace
namespace BRITEVEX.WheelOfStarsV2.Bootstrap
{
    public class WOSBootstrapper : IModuleBootstrapper
    {
        /// <summary>
        /// This is the instance entry point of IModuleBootstrapper; it adds nothing beyond
        /// Configuration.
        /// </summary>
        public void Register(ContainerBuilder builder)
        {
            Configuration(builder);
        }
        
        /// <summary>
        /// Being static, this lets a builder receive the same registrations without creating a
        /// bootstrapper.
        /// </summary>
        public static void Configuration(ContainerBuilder builder)
        {
            builder.RegisterType<WOSBuilder>().As<IWOSBuilder>();
            // With SingleInstance, every component that depends on IWOSFeatureStorage receives the
            // same storage object, so state kept in it is shared.
            builder.RegisterType<WOSFeatureStorage>().As<IWOSFeatureStorage>().SingleInstance();
            
            // The binder is exposed both as IEventBusCommandsBinder and as its own type; because
            // it is SingleInstance, both lookups return one shared object.
            builder.RegisterType<WOSCommandsBinder>().As<IEventBusCommandsBinder>().AsSelf().SingleInstance();
            
            // As<IEventBusCommand> puts this command in the set returned when all IEventBusCommand
            // registrations are resolved as a collection, together with OpenWOSEventBusCommand;
            // AsSelf also allows direct resolution.
            builder.RegisterType<GetWOSAvailabilityEventBusCommand>().AsSelf().As<IEventBusCommand>();
            
            builder.RegisterType<OpenWOSEventBusCommand>().AsSelf().As<IEventBusCommand>();
            
            builder.RegisterType<GetWOSAvailabilityCommand>().As<IGetWOSAvailabilityCommand>();
            
            builder.RegisterType<OpenWOSCommand>().As<IOpenWOSCommand>();
            
            builder.RegisterType<TryRecoverAndOpenWOSCommand>().As<ITryRecoverAndOpenWOSCommand>();
            
            builder.RegisterType<WOSFeatureStarter>().As<IFeatureModuleStartable>().SingleInstance();

            // ExternallyOwned means the code that resolves the controller must dispose it if
            // needed, since the container will not.
            builder.RegisterType<WOSRecoveryController>().ExternallyOwned();

            builder.RegisterType<WosService>().As<IWosService>();
            
            builder.RegisterType<WOSApi>().As<IWOSApi>();
            RegisterViews(builder);
            RegisterAnalytics(builder);
        }

        private static void RegisterViews(ContainerBuilder builder)
        {
            // Views are registered only as their concrete types and all are externally owned, so
            // their lifetime follows whoever creates them.
            builder.RegisterType<BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View.CardsSelectionScreenView>().ExternallyOwned();
            builder.RegisterType<BRITEVEX.WheelOfStarsV2.BackgroundSound.View.WOSBackgroundSoundNode>().ExternallyOwned();
            builder.RegisterType<BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.TitleScreen.View.WOSTitleScreenView>().ExternallyOwned();
            builder.RegisterType<BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View.CardsSetView>().ExternallyOwned();
            builder.RegisterType<BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View.CardView>().ExternallyOwned();
            builder.RegisterType<BRITEVEX.WheelOfStarsV2.Wheels.Common.View.WOSWheelView>().ExternallyOwned();
            builder.RegisterType<BRITEVEX.WheelOfStarsV2.Wheels.Common.View.WOSInnerWheelIntermediaryObject>().ExternallyOwned();
            builder.RegisterType<BRITEVEX.WheelOfStarsV2.WinningScreen.View.WOSWinningSceenView>().ExternallyOwned();
            builder.RegisterType<BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View.SelectedAmountView>().ExternallyOwned();
            builder.RegisterType<BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View.SelectedAmountTooltipView>().ExternallyOwned();
            builder.RegisterType<BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.IntroScreen.View.IntroScreenView>().ExternallyOwned();
            builder.RegisterType<BRITEVEX.WheelOfStarsV2.Recovery.View.RecoveryPopupView>().ExternallyOwned();
            builder.RegisterType<BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.InnerCircleScreen.View.InnerCircleScreenView>().ExternallyOwned();
            builder.RegisterType<BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Tutorial.View.TutorialView>().ExternallyOwned();
        }

        private static void RegisterAnalytics(ContainerBuilder builder)
        {
            // Each analytics type is resolved through its interface, with a new instance for each
            // dependency.
            builder.RegisterType<BRITEVEX.WheelOfStarsV2.Wheels.Analytics.WOSWheelAnalytics>().As<BRITEVEX.WheelOfStarsV2.Wheels.Analytics.IWOSWheelAnalytics>();
            builder.RegisterType<BRITEVEX.WheelOfStarsV2.WinningScreen.Analytics.WinningScreenAnalytics>().As<BRITEVEX.WheelOfStarsV2.WinningScreen.Analytics.IWinningScreenAnalytics>();
            builder.RegisterType<BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Analytics.CardsSelectionScreenAnalytics>().As<BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Analytics.ICardsSelectionScreenAnalytics>();
        }
    }
}
