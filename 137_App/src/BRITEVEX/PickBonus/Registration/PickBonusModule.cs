using Autofac;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using EventBus;
using RemoteResources;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.BonusGame.Controller.Popups;
using BRITEVEX.PickBonus.BonusGameContainer;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using Monosyne;

namespace BRITEVEX.PickBonus.Registration
{
    /// <summary>
    /// Registers the pick-items bonus as a bonus game configuration (ModulesRegistratorCommand names this module), with
    /// the welcome and end popups its action builder asks the bonus game host for ("welcome_popup", "end_popup").
    /// No file names its type, asset tag or scenes: they were named to fit, after the other pick bonuses.
    /// </summary>
    public class PickBonusModule : IModuleBootstrapper
    {
        public const string BonusType = "PiratesPickBonus";
        public const string AssetTag = "pirates_pick_bonus";
        public const string ResourcePath = "PickBonus/Pirates/game/scene@.object";
        public const string WelcomePopupResourcePath = "PickBonus/Pirates/game/scene_start@.object";
        public const string EndPopupResourcePath = "PickBonus/Pirates/game/scene_end@.object";

        private static readonly string[] Types = { BonusType, BonusType + "_mfe" };

        public void Register(ContainerBuilder builder)
        {
            builder.Register(r => new PickBonusConfiguration(r.Resolve<IEventBusPublisher>(), AssetTag, ResourcePath,
                    r.Resolve<IBonusGameServiceV1Api>(), r.Resolve<IExecutionStrategies>(), r.Resolve<SceneFactory>(),
                    r.Resolve<IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>()
                .WithMetadata("types", Types);

            builder.RegisterType<BonusGameWelcomePopup>().ExternallyOwned();
            builder.RegisterType<BonusGameEndPopup>().ExternallyOwned();
            builder.Register(r => new BonusGamePopupProvider<BonusGameWelcomePopup>(r.Resolve<IOverlayFactory>(), r.Resolve<UIFactory>(),
                    r.Resolve<IRemoteAssetsHandler>(), AssetTag, WelcomePopupResourcePath))
                .As<IBonusGamePopupProvider>()
                .WithMetadata("id", "welcome_popup")
                .WithMetadata("types", Types);
            builder.Register(r => new BonusGamePopupProvider<BonusGameEndPopup>(r.Resolve<IOverlayFactory>(), r.Resolve<UIFactory>(),
                    r.Resolve<IRemoteAssetsHandler>(), AssetTag, EndPopupResourcePath))
                .As<IBonusGamePopupProvider>()
                .WithMetadata("id", "end_popup")
                .WithMetadata("types", Types);
        }
    }
}
