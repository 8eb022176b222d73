/*
 * Registers the Las Vegas bonus with Autofac. For each of three type names, it registers a
 * LasVegasBonusConfiguration tagged with "type" metadata. It also registers two help-popup
 * providers whose "id" metadata matches the ids the action builder places in BonusGamePopupInfo.
 */
using Autofac;
using ContentSystem.Scenes;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.BonusGame.Controller.Popups;
using BRITEVEX.LasVegasBonus.BonusGameContainer;
using BRITEVEX.LasVegasBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BonusGame.Api.Service.V1;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.LasVegasBonus.Registration
{
    public class LasVegasBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // All three type names map to the same configuration class and differ only in the
            // metadata value.
            RegisterBonus(builder, "LasVegas", "LasVegas_mfe", "LasVegasSlotoQuest");
        }

        private static void RegisterBonus(ContainerBuilder builder, params string[] types)
        {
            // The lambda runs at resolve time, so each resolved configuration gets a new scene
            // provider, a new action factory provider and a factory that makes a new input
            // processor for every container.
            types.Each(type =>
            {
                builder.Register(r => new LasVegasBonusConfiguration(r.Resolve<EventBus.IEventBusPublisher>(),
                        new MiniGameSceneProvider(),
                        new BonusGameActionFactoryContainerProvider(r.Resolve<EventBus.IEventBusPublisher>()),
                        () => new LasVegasBonusInputProcessor(), r.Resolve<IBonusGameServiceV1Api>(),
                        r.Resolve<IExecutionStrategies>(), r.Resolve<SceneFactory>(),
                        r.Resolve<IBonusGameAnimationPlayerFactory>()))
                    .As<IBonusGameConfiguration>().WithMetadata("type", type);
            });

            // ExternallyOwned tells Autofac not to dispose resolved RulesInfoPopup instances.
            builder.RegisterType<RulesInfoPopup>().ExternallyOwned();
            // The standard and MFE providers differ only in scene path and id, and both carry the
            // full types array as "types" metadata.
            builder.Register(r =>
                    new BonusGamePopupProvider<RulesInfoPopup>(
                        r.Resolve<IOverlayFactory>(),
                        r.Resolve<UIFactory>(),
                        r.Resolve<IRemoteAssetsHandler>(),
                        "las_vegas_bonus_help_page",
                        "MatchThreePrizes/LasVegasBonus/helpPage/game/scene_infoBtn@.object",
                        SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotWithFadeBackShowingBehavior()))
                .As<IBonusGamePopupProvider>().WithMetadata("id", "las_vegas_help_page")
                .WithMetadata("types", types);

            builder.Register(r =>
                    new BonusGamePopupProvider<RulesInfoPopup>(
                        r.Resolve<IOverlayFactory>(),
                        r.Resolve<UIFactory>(),
                        r.Resolve<IRemoteAssetsHandler>(),
                        "las_vegas_bonus_help_page",
                        "MatchThreePrizes/LasVegasBonus/helpPage/game/scene_infoBtn_mfe@.object",
                        SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotWithFadeBackShowingBehavior()))
                .As<IBonusGamePopupProvider>().WithMetadata("id", "las_vegas_help_page_mfe")
                .WithMetadata("types", types);
        }
    }
}
