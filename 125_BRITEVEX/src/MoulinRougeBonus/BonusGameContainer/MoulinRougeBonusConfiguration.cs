/*
 * Configures the bonus game for the shared bonus framework: it reports the holder id, asset tag
 * and standard background description and builds the game container on request.
 * GetBonusGameContainer wires a mini-game set from the constants, a data builder over the incoming
 * bonus data, a new action builder sharing the background handler, and an input processor, then
 * wraps it in a container. The container gets an action factory provider built from the event bus
 * and the wheel rotation provider in the constants, which the action builder's wheel steps use.
 */
using System.Collections.Generic;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.MoulinRougeBonus.BonusGameContainer.Models;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;

namespace BRITEVEX.MoulinRougeBonus.BonusGameContainer
{
    public class MoulinRougeBonusConfiguration : BonusGameConfigurationV1Base
    {
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly MfeBackgroundHandler _mfeBackgroundHandler;

        /// <summary>
        /// The event bus and background handler stay here for the container; the other services go
        /// to the base class.
        /// </summary>
        public MoulinRougeBonusConfiguration(
            IEventBusPublisher eventBusPublisher,
            MfeBackgroundHandler mfeBackgroundHandler,
            IBonusGameServiceV1Api bonusGameServiceApi,
            IExecutionStrategies executionStrategies, SceneFactory sceneFactory,IBonusGameAnimationPlayerFactory animationPlayerFactory)
            : base(bonusGameServiceApi, executionStrategies, sceneFactory,animationPlayerFactory)
        {
            _eventBusPublisher = eventBusPublisher;
            _mfeBackgroundHandler = mfeBackgroundHandler;
        }

        public override string HolderId => "holder_puppyGame";
        public override string AssetTag => "moulin_rouge_bonus";

        public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.Standard;


        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(
            global::BonusGame.Api.Model.Dto.BonusGameData bonusGameData, object additionalInfo)
        {
            // Each call makes new data and action builders, so the action builder's start
            // voice-over flag belongs to this container alone.
            var miniGameSet = new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, MoulinRougeBonusStartModel,
                    MoulinRougeBonusClickModel>
                (
                    3,
                    MoulinRougeBonusConstants.BonusResourcePaths,
                    GetResourceIdMapping(),
                    new MoulinRougeBonusDataBuilder(bonusGameData,additionalInfo),
                    new MoulinRougeBonusActionBuilder(_mfeBackgroundHandler),
                    new MoulinRougeBonusInputProcessor());

            var miniGameContainer = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto,
                MoulinRougeBonusStartModel, MoulinRougeBonusClickModel>(miniGameSet, null);

            var builder = new BonusGameActionFactoryContainerProvider(
                _eventBusPublisher,
                MoulinRougeBonusConstants.SectorWheelRotationAnimationProvider); 

            // Attached after construction because the container is created with null in that
            // position.
            miniGameContainer.SetActionFactoryContainerProvider(builder);

            return miniGameContainer;
        }

        private static Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            // Parsed anew on each call from the constant mapping text into resource ids and object
            // paths.
            return ResourceMappingUtils.ParseDictionary(MoulinRougeBonusConstants.BonusResourceIdMapping);
        }
    }
}
