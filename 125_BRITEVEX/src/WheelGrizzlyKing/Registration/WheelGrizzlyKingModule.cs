/*
 * Registers four Grizzly King wheel bonus configurations in Autofac, one for each skin id from 0
 * to 3. Each is tagged with type metadata built from the bonus type pattern, such as
 * GrizzlyKingWheel_2 for skin 2. Its services are resolved from the container each time a
 * configuration is built.
 */
using Autofac;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.WheelGrizzlyKing.BonusGameContainer;
using BRITEVEX.WheelGrizzlyKing.BonusGameContainer.Builders;
using BRITEVEX.WheelGrizzlyKing.BonusGameContainer.InputProcessor;
using BRITEVEX.WheelGrizzlyKing.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.WheelGrizzlyKing.Registration
{
	public class WheelGrizzlyKingModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			for (int i = 0; i < 4; i++)
			{
				// Copied on each iteration because the lambda runs later, at resolve time;
				// capturing i directly would give every configuration the final value 4.
				int skinId = i;
				builder.Register((IComponentContext r) => new GrizzlyKingWheelBonusConfiguration("wheel_grizzly_king", skinId, new MiniGameSceneProvider(), new BonusGameActionFactoryContainerProvider(r.Resolve<IEventBusPublisher>(), GrizzlyKingWheelBonusConstants.SectorWheelRotationAnimationProvider, "BRITEVEX.BonusGame", null, null), () => new GrizzlyKingWheelBonusInputProcessor(), r.Resolve<IBonusGameServiceV1Api>(), r.Resolve<IExecutionStrategies>(), r.Resolve<SceneFactory>(), r.Resolve<IBonusGameAnimationPlayerFactory>())).As<IBonusGameConfiguration>().WithMetadata("type", string.Format("GrizzlyKingWheel_{0}", i));
			}
		}
	}
}
