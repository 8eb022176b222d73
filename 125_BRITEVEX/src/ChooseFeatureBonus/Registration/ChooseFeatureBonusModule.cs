/*
 * Registers three choose-feature bonus configurations, one per scene set. Each is exposed as
 * IBonusGameConfiguration and tagged with a "types" metadata array naming the bonus types it
 * serves. All three resolve the same shared services from the container and differ only in asset
 * tag, main scene path and optional start-popup path.
 */
namespace BRITEVEX.ChooseFeatureBonus.Registration
{
	using Autofac;
	using AutofacExtensions;
	using BonusGame.Contracts;
	using ChooseFeatureBonus.BonusGameContainer;
	using EventBus;
	using SF.Common.Utils;

	public class ChooseFeatureBonusModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			// This is the only registration given a start-popup path, and its three types are the
			// ones the availability table marks true.
			builder
				.Register(
					r => new ChooseFeatureBonusConfiguration(
						r.Resolve<IEventBusPublisher>(),
						"mystery_mask",
						"PickBonus/MysteryMask/game/scene@.object",
						"PickBonus/MysteryMask/game/scene_start@.object",
						r.Resolve<global::BonusGame.Api.Service.V1.IBonusGameServiceV1Api>(),
						r.Resolve<IExecutionStrategies>(),
						r.Resolve<ContentSystem.Scenes.SceneFactory>(),
						r.Resolve<BonusGame.Controller.IBonusGameAnimationPlayerFactory>()))
				.As<IBonusGameConfiguration>()
				.WithMetadata("types", new[] {"VeniceJackpotRush", "VeniceJackpotRushSlotoQuest", "VeniceJackpotRushRoyalJackpots"});

			builder
				.Register(
					r => new ChooseFeatureBonusConfiguration(
						r.Resolve<IEventBusPublisher>(),
						"money_case",
						"ChooseFeatureBonusModule/MoneyCase/game/scene@.object",
						null,
						r.Resolve<global::BonusGame.Api.Service.V1.IBonusGameServiceV1Api>(),
						r.Resolve<IExecutionStrategies>(),
						r.Resolve<ContentSystem.Scenes.SceneFactory>(),
						r.Resolve<BonusGame.Controller.IBonusGameAnimationPlayerFactory>()))
				.As<IBonusGameConfiguration>()
				.WithMetadata("types", new[] {"CashSquadMoneyCase", "CashSquadMoneyCaseSlotoQuest"});

			builder
				.Register(
					r => new ChooseFeatureBonusConfiguration(
						r.Resolve<IEventBusPublisher>(),
						"choose_mighty_silver",
						"PickBonus/ChoosePopupPanel478/game/scene@.object",
						null,
						r.Resolve<global::BonusGame.Api.Service.V1.IBonusGameServiceV1Api>(),
						r.Resolve<IExecutionStrategies>(),
						r.Resolve<ContentSystem.Scenes.SceneFactory>(),
						r.Resolve<BonusGame.Controller.IBonusGameAnimationPlayerFactory>()))
				.As<IBonusGameConfiguration>()
				.WithMetadata("types", new[] {"MightySilverbackDeluxe", "MightySilverbackDeluxeSlotoQuest"});
		}
	}
}
