using System.Linq;
using Autofac;
using Monosyne.Threading;
using OneClickMiniGame.Contracts;
using OneClickMiniGame.Controller;
using OneClickMiniGame.MiniGameContainers.AstrologyIncMiniGame;
using OneClickMiniGame.MiniGameContainers.Common.CasinoBonusDialogMinigameContainer.Builders;
using OneClickMiniGame.MiniGameContainers.Common.CasinoBonusDialogMinigameContainer.Configuration;
using OneClickMiniGame.MiniGameContainers.EvroTecWheelMiniGame;
using OneClickMiniGame.MiniGameContainers.FarmFortuneFeedingAnimalsMiniGameContainer;
using OneClickMiniGame.MiniGameContainers.TimeCashFreeSpinsPicker;
using OneClickMiniGame.MiniGameContainers.WildQueenFreeSpinsPicker;
using OneClickMiniGame.ResourceHandlers.Contracts;
using OneClickMiniGame.ResourceHandlers.Implementations;
using BRITEVEX.AutofacExtensions;
using EventBus;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace OneClickMiniGame.Registration
{
    /// <summary>
    /// One-click mini-games: the root controller that starts them by type or guid, the session's resource handlers,
    /// and each game's configuration under the "type" it is started by (and a "skinId" where one game type has
    /// several skins), picked by the activator as the bonus game host picks its configurations.
    /// </summary>
    public class OneClickMiniGameModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<OneClickMiniGameRootController>()
                .ExternallyOwned()
                .PropertiesAutowired((property, instance) => property.PropertyType != typeof(SF.Common.View.ViewContext));
            builder.RegisterType<OneClickMiniGameResourceContainer>().As<IOneClickMiniGameResourceContainer>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<OneClickMiniGameModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();

            // Built on each start: a configuration adds its resource handler when made, and the root controller
            // removes it when the game is over.
            builder.RegisterType<EvroTecWheelConfiguration>().As<IOneClickMiniGameConfiguration>()
                .WithMetadata("type", "evrotec_wheel_minigame");
            // The same wheel (the 69 Fun wheel of the EvroTec store) under the name the slot's CalendarComponent gives its
            // calendar's day game (MiniGameId), which the calendar starts.
            builder.RegisterType<EvroTecWheelConfiguration>().As<IOneClickMiniGameConfiguration>()
                .WithMetadata("type", "69_Fun");
            builder.RegisterType<AstrologyIncMiniGameConfiguration>().As<IOneClickMiniGameConfiguration>()
                .WithMetadata("type", "astrology_wheel_minigame");
            builder.RegisterType<FeedingAnimalsMiniGameConfiguration>().As<IOneClickMiniGameConfiguration>()
                .WithMetadata("type", "single_wheel_minigame");
            builder.RegisterType<WildQueenPickerConfiguration>().As<IOneClickMiniGameConfiguration>()
                .WithMetadata("type", "wild_queen_freespins_picker_minigame");
            builder.RegisterType<TimeCashFreeSpinsPickerConfiguration>().As<IOneClickMiniGameConfiguration>()
                .WithMetadata("type", "time_cash_freespins_picker_minigame");
            // The roulette's casino dialog: the machine's "choose-minigame" game (CasinoBonusBLController starts it), played
            // in the roulette's scene that its view hands over; its path and mapping are set by whoever builds it.
            builder.Register(c =>
            {
                CasinoBonusMinigameConfiguration.ResourceIdMapping = RouletteDialogConfigurationDto.ResourceIdMapping;
                return new CasinoBonusMinigameConfiguration(c.Resolve<IEventBusPublisher>(), c.Resolve<IOneClickMiniGameResourceContainer>(),
                    new CasinoBonusPickerActionBuilder(new RouletteDialogConfigurationDto()), RouletteDialogConfigurationDto.ResourceHandlerId)
                {
                    MiniGameResourcePath = RouletteDialogConfigurationDto.MiniGameResourcePath
                };
            }).As<IOneClickMiniGameConfiguration>().WithMetadata("type", "choose-minigame");

            builder.Register(c =>
            {
                var context = c.Resolve<IComponentContext>();
                return new OneClickMiniGameConfigurationActivator((type, skinId) =>
                {
                    var registration = context.ComponentRegistry
                        .RegistrationsFor(new Autofac.Core.TypedService(typeof(IOneClickMiniGameConfiguration)))
                        .FirstOrDefault(r => Equals(r.Target.Metadata.TryGetValue("type", out var t) ? t : null, type) &&
                                             (!r.Target.Metadata.TryGetValue("skinId", out var skin) || Equals(skin, skinId)));
                    return registration == null
                        ? null
                        : (IOneClickMiniGameConfiguration) context.ResolveComponent(registration, Enumerable.Empty<Autofac.Core.Parameter>());
                });
            });
        }
    }

    public class OneClickMiniGameModuleStarter : FeatureModuleStarterBase
    {
        public OneClickMiniGameModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment) { }

        protected override string FeatureName => "OneClickMiniGame";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory
                .CreateEx<OneClickMiniGameRootController>()
                .WithContext(viewContext)
                .Build();
        }
    }
}
