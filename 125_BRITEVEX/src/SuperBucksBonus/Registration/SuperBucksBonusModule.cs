/*
 * Registers the SuperBucks configuration with Autofac as an IBonusGameConfiguration. Its services
 * are resolved from the container, and its asset tag, resource path and holder id are fixed here.
 * The "types" metadata tags the registration with two names.
 */
using Autofac;
using BonusGame.Api.Service.V2;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.SuperBucksBonus.BonusGameContainer;

namespace BRITEVEX.SuperBucksBonus.Registration
{
	public class SuperBucksBonusModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			// The lambda runs on each resolve, so under Autofac's default lifetime every resolve
			// creates a new configuration.
			builder.Register((r) => new SuperBucksBonusConfiguration(
					r.Resolve<IEventBusPublisher>(),
					r.Resolve<IBonusGameServiceV2Api>(),
					r.Resolve<IExecutionStrategies>(),
					r.Resolve<SceneFactory>(),
					r.Resolve<IBonusGameAnimationPlayerFactory>(),
					"super_bucks_choose_fs",
					new[] { "FreeSpinsGameModule/FreeSpinsGame_14/scene@.object" },
					"feature_holder"))
				.As<IBonusGameConfiguration>()
				.WithMetadata("types", new[] { "SuperBucksFreeSpinMode", "SuperBucksSlotoQuest" });
		}
	}
}
