/*
 * Registers the London bonus with an Autofac container builder. Register passes three type names
 * to RegisterBonus. For each name, RegisterBonus registers a LondonBonusConfiguration factory as
 * IBonusGameConfiguration tagged with "type" metadata, so consumers can pick the configuration by
 * that name. It then registers RulesInfoPopup and two help-page popup providers. The two providers
 * differ only in the scene object path and their "id" metadata, and each carries the full list of
 * type names as "types" metadata.
 */
using SF.Common.Utils;
using Autofac;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using RemoteResources;
using SF.Common.View;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.BonusGame.Controller.Popups;
using BRITEVEX.LondonBonus.BonusGameContainer;
using BRITEVEX.LondonBonus.BonusGameContainer.InputProcessor;
using BRITEVEX.LondonBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using EventBus;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.LondonBonus.Registration
{
    public class LondonBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            RegisterBonus(builder, "London", "London_mfe", "LondonSlotoQuest");
        }

        /// <summary>
        /// An empty types array registers no configurations, but the popup providers are still
        /// registered, with an empty "types" list.
        /// </summary>
        private static void RegisterBonus(ContainerBuilder builder, params string[] types)
        {
            types.Each(type =>
            {
                // Under Autofac's default per-dependency lifetime, every resolve runs this lambda.
                // That gives each configuration its own scene provider and action factory
                // provider, while the shared services come from the container.
                builder.Register(r => new LondonBonusConfiguration(
                        new MiniGameSceneProvider(),
                        new BonusGameActionFactoryContainerProvider(r.Resolve<IEventBusPublisher>()),
                        () => new LondonBonusInputProcessor(),
                        r.Resolve<IBonusGameServiceV1Api>(),
                        r.Resolve<IExecutionStrategies>(),
                        r.Resolve<SceneFactory>(),
                        r.Resolve<IBonusGameAnimationPlayerFactory>()))
                    .As<IBonusGameConfiguration>()
                    .WithMetadata("type", type);
            });

            // ExternallyOwned stops Autofac from disposing popup instances it creates, so their
            // disposal is left to whoever receives them.
            builder.RegisterType<RulesInfoPopup>().ExternallyOwned();
            // Both providers use the same asset tag and showing behaviour. Only the object path
            // and the id differ; this one uses scene_infoBtn@.
            builder.Register(r => new BonusGamePopupProvider<RulesInfoPopup>(
                    r.Resolve<IOverlayFactory>(),
                    r.Resolve<UIFactory>(),
                    r.Resolve<IRemoteAssetsHandler>(),
                    "london_bonus_help_page",
                    "DiceModule/London/helpPage/game/scene_infoBtn@.object",
                    SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotWithFadeBackShowingBehavior()))
                .As<IBonusGamePopupProvider>()
                .WithMetadata("id", "london_help_page")
                .WithMetadata("types", types);
            
            // Same as the provider above but with the _mfe object path and id, so a consumer can
            // choose the variant by the "id" metadata.
            builder.Register(r => new BonusGamePopupProvider<RulesInfoPopup>(
                    r.Resolve<IOverlayFactory>(),
                    r.Resolve<UIFactory>(),
                    r.Resolve<IRemoteAssetsHandler>(),
                    "london_bonus_help_page",
                    "DiceModule/London/helpPage/game/scene_infoBtn_mfe@.object",
                    SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotWithFadeBackShowingBehavior()))
                .As<IBonusGamePopupProvider>()
                .WithMetadata("id", "london_help_page_mfe")
                .WithMetadata("types", types);
        }
    }
}
