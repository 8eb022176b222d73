using Autofac;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.HappyPawsSuperFsBonus.BonusGameContainer;

namespace BRITEVEX.HappyPawsSuperFsBonus.Registration
{
    /// <summary>
    /// Registers the Happy Paws super free-spins popup as a bonus game configuration, in the way its Cubs and Joeys
    /// twin is registered (the configuration takes its asset tag and scene from here).
    /// </summary>
    public class HappyPawsSuperFsBonusModule : IModuleBootstrapper
    {
        public const string BonusType = "HappyPawsSuperFreeSpins";
        public const string AssetTag = "happy_paws_fs_super_bonus";
        public const string ResourcePath = "PickBonus/HappyPawsFsPopups/popups/scene@.object";

        public void Register(ContainerBuilder builder)
        {
            builder.Register(r => new HappyPawsSuperFsBonusConfiguration(r.Resolve<IEventBusPublisher>(), AssetTag, ResourcePath,
                    r.Resolve<IBonusGameServiceV1Api>(), r.Resolve<IExecutionStrategies>(), r.Resolve<SceneFactory>(),
                    r.Resolve<IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>()
                .WithMetadata("type", BonusType);
        }
    }
}
