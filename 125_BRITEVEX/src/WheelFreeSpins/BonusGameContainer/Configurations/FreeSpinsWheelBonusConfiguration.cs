/*
 * Builds the minigame container that runs the wheel free-spins bonus. GetBonusGameContainer
 * assembles a MiniGameSet from the scene path a subclass supplies. The set also gets a resource id
 * mapping parsed from the shared constants, a data builder bound to the incoming bonus game data,
 * an action builder and the start-button input processor. It wraps the set in a MiniGameContainer
 * and attaches an action factory provider that carries the event bus publisher and the wheel
 * rotation factories. Subclasses supply the asset tag and scene path, and may switch on the
 * external wheel win animation or replace the action builder.
 */
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using EventBus;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.WheelFreeSpins.BonusGameContainer;
using BRITEVEX.WheelFreeSpins.BonusGameContainer.Builders;
using BRITEVEX.WheelFreeSpins.BonusGameContainer.Models;
using SF.Common.Utils;

namespace BRITEVEX.WheelFreeSpins.BonusGameContainer.Configurations
{
    public abstract class FreeSpinsWheelBonusConfiguration : BonusGameConfigurationV1Base
    {
	    /// <summary>
	    /// Held only to be handed to the action factory container provider that each
	    /// GetBonusGameContainer call creates.
	    /// </summary>
	    private readonly IEventBusPublisher _eventBusPublisher;

        protected FreeSpinsWheelBonusConfiguration(IEventBusPublisher eventBusPublisher,
            IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies,
            SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory) : base(bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        public override string HolderId => FreeSpinsWheelBonusConstants.BonusGameHolderId;

        /// <summary>
        /// Serves both as the single scene resource of the set and as the prefix of every
        /// ObjectPath in the id mapping, so both always point at the same scene.
        /// </summary>
        public abstract string MiniGameResourcePath { get; }

        public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

        /// <summary>
        /// Read only by the action builders; the base value false leaves the external wheel win
        /// animation off unless a subclass overrides it, as the Wolf 3 configuration does.
        /// </summary>
        protected virtual bool IsWithExternalWheelWinAnimation => false;

        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(
            BonusGameData bonusGameData, object additionalInfo)
        {
            // A new set, data builder and input processor are created on every call, so no spin
            // state carries over between bonus games.
            var miniGameSet = new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, FreeSpinsWheelBonusStartModel, FreeSpinsWheelBonusClickModel>( 
                FreeSpinsWheelBonusConstants.BonusGameId,
                new[] {MiniGameResourcePath},
                GetResourceIdMapping(),
                new FreeSpinsWheelBonusDataBuilder(bonusGameData),
                GetActionBuilder(),
                new FreeSpinsWheelBonusInputProcessor());

            var miniGameContainer = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, FreeSpinsWheelBonusStartModel, FreeSpinsWheelBonusClickModel>(
                miniGameSet, null);

            // The provider gets the static rotation factory dictionary, keyed by wheel id, so
            // every container shares the same factory instances.
            var featureActionStrategy = new BonusGameActionFactoryContainerProvider(
                _eventBusPublisher,
                FreeSpinsWheelBonusConstants.SectorWheelRotationAnimationProvider);

            miniGameContainer.SetActionFactoryContainerProvider(featureActionStrategy);

            return miniGameContainer;
        }

        /// <summary>
        /// Builds the name-to-path dictionary for the current scene path, then hands it to
        /// ResourceMappingUtils.ParseDictionary; the pattern keys such as "wheel_txt_[0..7]" reach
        /// the parser as they are.
        /// </summary>
        private Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            return ResourceMappingUtils.ParseDictionary(
                FreeSpinsWheelBonusConstants.GetResourceResourceIdMapping(MiniGameResourcePath));
        }

        /// <summary>
        /// Virtual so a subclass can supply its own builder; the default passes only the external
        /// wheel win animation flag.
        /// </summary>
        protected virtual IMinigameActionBuilder<FreeSpinsWheelBonusStartModel, FreeSpinsWheelBonusClickModel> GetActionBuilder()
        {
	        return new FreeSpinsWheelBonusActionBuilder(IsWithExternalWheelWinAnimation);
        }
    }
}
