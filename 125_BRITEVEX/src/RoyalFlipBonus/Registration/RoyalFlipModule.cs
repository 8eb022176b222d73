/*
 * Registers with Autofac a factory that builds the Royal Flip bonus game configuration. The
 * factory resolves the event publisher, sound switcher, bonus game service API, execution
 * strategies, scene factory and animation player factory from the container, and passes them in
 * with a fixed holder name, event prefix and three scene object paths. The registration is exposed
 * as IBonusGameConfiguration and tagged with "types" metadata naming two game type strings.
 */
using Autofac;
using BonusGame.Api.Service.V1;
using EventBus;
using EventBus.Events;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Common.Contracts;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.RoyalFlipBonus.BonusGameContainer;
using BRITEVEX.RoyalFlipBonus.BonusGameContainer.Builders;
using BRITEVEX.RoyalFlipBonus.Contracts;

namespace BRITEVEX.RoyalFlipBonus.Registration
{
	public class RoyalFlipModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			// No lifetime is set, so Autofac's default instance-per-dependency applies and every
			// resolve runs this delegate and builds a new configuration.
			builder.Register(delegate(IComponentContext r)
			{
				string holderName = "holder_royalFlipGame";
				string eventPrefix = "royal_flip_bonus";
				string startStateSceneObjectPath = "PickLines/RoyalFlipBonus/game/scene@.object";
				string endStateSceneObjectPath = "PickLines/RoyalFlipBonus/game/scene_start@.object";
				string nextLevelSceneObjectPath = "PickLines/RoyalFlipBonus/game/scene_end@.object";
				// The input processor is passed as a lambda, so each call of it yields a new
				// RoyalFlipBonusInputProcessor rather than one shared instance.
				return new RoyalFlipBonusConfiguration(r.Resolve<IEventBusPublisher>(), holderName, eventPrefix, startStateSceneObjectPath, endStateSceneObjectPath, nextLevelSceneObjectPath, new MiniGameSceneProvider(), new BonusGameActionFactoryContainerProvider(r.Resolve<IEventBusPublisher>(), null, "BRITEVEX.BonusGame", null, null), () => new RoyalFlipBonusInputProcessor(), r.Resolve<IBonusGameSoundSwitcher>(), r.Resolve<IBonusGameServiceV1Api>(), r.Resolve<IExecutionStrategies>(), r.Resolve<ContentSystem.Scenes.SceneFactory>(), r.Resolve<IBonusGameAnimationPlayerFactory>());
			}).As<IBonusGameConfiguration>().WithMetadata("types", new string[] { "RoyalFlip_mfe", "RoyalFlip" });
		}
	}
}
