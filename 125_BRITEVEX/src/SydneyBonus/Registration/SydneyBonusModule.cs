/*
 * Registers the Sydney bonus with Autofac under three type names and adds a help page popup
 * provider for each of them. Every type gets its own factory registration of
 * SydneyBonusConfiguration, exposed as IBonusGameConfiguration and tagged with "type" metadata, so
 * consumers can pick the configuration by type name. The popup providers are tagged with the id
 * "help_page" and a "types" array naming the single bonus type each one serves.
 */
using Autofac;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.BonusGame.Controller.Popups;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SydneyBonus.BonusGameContainer;
using BRITEVEX.SydneyBonus.BonusGameContainer.Builders;
using BRITEVEX.SydneyBonus.BonusGameContainer.Models;

namespace BRITEVEX.SydneyBonus.Registration
{
    public class SydneyBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            RegisterBonus(builder, "Sydney", "Sydney_mfe", "SydneySlotoQuest");
        }

        /// <summary>
        /// The popup registrations below are written out per name, so a name added to the Register
        /// call gets a configuration but no help page until a matching popup registration is added.
        /// </summary>
        private static void RegisterBonus(ContainerBuilder builder, params string[] types)
        {
            types.Each(type =>
            {
                // The lambda runs on every resolve, so each resolution builds a new scene provider
                // and action factory provider. Only the event bus publisher, service api,
                // execution strategies, scene factory and animation player factory come from the
                // container.
                builder
                    .Register(r =>
                        new SydneyBonusConfiguration(
                            new MiniGameSceneProvider(),
                            new BonusGameActionFactoryContainerProvider(r.Resolve<EventBus.IEventBusPublisher>()),
                            () => new MiniGameOneClickInputProcessor<SydneyBonusStartModel, SydneyBonusClickModel>(
                                "item_{0}",
                                "main",
                                "interact_item_{0}"),
                            r.Resolve<global::BonusGame.Api.Service.V1.IBonusGameServiceV1Api>(),
                            r.Resolve<IExecutionStrategies>(),
                            r.Resolve<ContentSystem.Scenes.SceneFactory>(),
                            r.Resolve<IBonusGameAnimationPlayerFactory>()))
                    .As<IBonusGameConfiguration>()
                    .WithMetadata("type", type);
            });

            // ExternallyOwned tells Autofac not to dispose the popup instances it creates, which
            // leaves their disposal to whoever resolves them.
            builder.RegisterType<RulesInfoPopup>().ExternallyOwned();

            builder.Register(r => new BonusGamePopupProvider<RulesInfoPopup>(
                r.Resolve<IOverlayFactory>(),
                r.Resolve<UIFactory>(),
                r.Resolve<IRemoteAssetsHandler>(),
                "sydney_bonus_help_page",
                "PickBonus/LucyCasinoSydney/helpPage/game/scene_infoBtn@.object",
                ViewContext.ShowingBehaviors<AbstractNode>.SnapshotWithFadeBackShowingBehavior()))
                .As<IBonusGamePopupProvider>()
                .WithMetadata("id", "help_page")
                .WithMetadata("types", new[] { "Sydney" });

            // Same help page key as the Sydney entry but the _mfe scene file; the SydneySlotoQuest
            // entry below reuses the plain Sydney scene file.
            builder.Register(r => new BonusGamePopupProvider<RulesInfoPopup>(
                r.Resolve<IOverlayFactory>(),
                r.Resolve<UIFactory>(),
                r.Resolve<IRemoteAssetsHandler>(),
                "sydney_bonus_help_page",
                "PickBonus/LucyCasinoSydney/helpPage/game/scene_infoBtn_mfe@.object",
                ViewContext.ShowingBehaviors<AbstractNode>.SnapshotWithFadeBackShowingBehavior()))
                .As<IBonusGamePopupProvider>()
                .WithMetadata("id", "help_page")
                .WithMetadata("types", new[] { "Sydney_mfe" });

            builder.Register(r => new BonusGamePopupProvider<RulesInfoPopup>(
                r.Resolve<IOverlayFactory>(),
                r.Resolve<UIFactory>(),
                r.Resolve<IRemoteAssetsHandler>(),
                "sydney_bonus_help_page",
                "PickBonus/LucyCasinoSydney/helpPage/game/scene_infoBtn@.object",
                ViewContext.ShowingBehaviors<AbstractNode>.SnapshotWithFadeBackShowingBehavior()))
                .As<IBonusGamePopupProvider>()
                .WithMetadata("id", "help_page")
                .WithMetadata("types", new[] { "SydneySlotoQuest" });
        }
    }
}
