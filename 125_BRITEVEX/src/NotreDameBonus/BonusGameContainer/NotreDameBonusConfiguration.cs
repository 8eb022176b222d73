/*
 * Plugs the Notre Dame wheel bonus into the V1 bonus game framework. GetBonusGameContainer builds
 * a fresh data builder, action builder and input processor. It bundles them with the game id,
 * scene paths and resource mapping into a MiniGameSet and wraps that in a MiniGameContainer. It
 * then attaches an action factory provider that carries the event bus publisher and the wheel
 * rotation animation factories.
 */
using System.Collections.Generic;
using EventBus;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.NotreDameBonus.BonusGameContainer.Models;
using ContentSystem.Scenes;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using SF.Common.Utils;

namespace BRITEVEX.NotreDameBonus.BonusGameContainer
{
    public class NotreDameBonusConfiguration : BonusGameConfigurationV1Base
    {
        private readonly IEventBusPublisher _eventBusPublisher;

        public NotreDameBonusConfiguration(IEventBusPublisher eventBusPublisher, IBonusGameServiceV1Api bonusGameServiceApi, 
            IExecutionStrategies executionStrategies,
            SceneFactory sceneFactory,
            IBonusGameAnimationPlayerFactory animationPlayerFactory) 
                : base(bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            // The publisher is kept only to hand to the action factory provider each time a
            // container is built.
            _eventBusPublisher = eventBusPublisher;
        }
        
        public override string HolderId => "holder_puppyGame";
        public override string AssetTag => NotreDameBonusConstants.AssetTag;

        public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
        {
            // A new builder is made for each container, so the cached bet, feature items and
            // ticket flag of one session never reach another.
            var dataBuilder = new NotreDameBonusDataBuilder(bonusGameData, additionalInfo);
            var actionBuilder = new NotreDameBonusActionBuilder();
            var inputProcessor = new NotreDameBonusInputProcessor();

            var miniGameSet = new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, NotreDameBonusStartModel,
                NotreDameBonusClickModel>(
                NotreDameBonusConstants.BonusGameId,
                NotreDameBonusConstants.BonusResourcePaths,
                GetResourceIdMapping(),
                dataBuilder,
                actionBuilder,
                inputProcessor);
            var container = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, NotreDameBonusStartModel, NotreDameBonusClickModel>(miniGameSet);

            // The provider receives the wheel animation factories keyed by "wheel", which is the
            // same key the resource mapping uses for the wheel object.
            var provider = new BonusGameActionFactoryContainerProvider(
                _eventBusPublisher,
                NotreDameBonusConstants.SectorWheelRotationAnimationProvider,
                "BRITEVEX.BonusGame");
            container.SetActionFactoryContainerProvider(provider);
            return container;
        }

        private static Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            // The shared mapping table goes through ResourceMappingUtils.ParseDictionary on every
            // call; the result is not cached.
            return ResourceMappingUtils.ParseDictionary(NotreDameBonusConstants.BonusResourceIdMapping);
        }
    }
}
