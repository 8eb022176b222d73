/*
 * Assembles the game container for V2 bonus games. GetBonusGameContainer places one MiniGameSet,
 * with index 0, into a MiniGameContainer. The set holds the subclass's resource paths and optional
 * mapping, a generic data builder, the subclass's action builder and an input processor. It then
 * attaches a BonusGameActionFactoryContainerProvider built from the stored event bus publisher and
 * the optional wheel rotation factories. Subclasses must supply ResourcePaths and
 * GetActionBuilder, while the mapping, input processor and wheel factories have overridable
 * defaults.
 */
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using System.Collections.Generic;
using ContentSystem.Scenes;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common.DataBuilder;
using BRITEVEX.BonusGame.Common.InputProcessor;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.BonusGame.ModelV2;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Controller;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.AnimationPlayer.Contracts;
using SF.Common.Controllers.Infra;
using EventBus;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V2;
using BonusGame.Api.Service.V2;
using SF.Common.Utils;

namespace BRITEVEX.BonusGame.Common
{
    public abstract class BonusGameConfigurationV2<TApiPreviewDto, TApiPlayDto> : BonusGameConfigurationV2Base<TApiPreviewDto, TApiPlayDto>
            where TApiPreviewDto : BonusGameApiPreviewV2Dto
            where TApiPlayDto : BonusGameApiPlayV2Dto
    {
        private readonly IEventBusPublisher _eventBusPublisher;

        protected abstract string[] ResourcePaths { get; }

        protected BonusGameConfigurationV2(IEventBusPublisher eventBusPublisher, IBonusGameServiceV2Api bonusGameServiceApi, IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory) :
                base(bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

        /// <summary>
        /// Null unless a subclass overrides it to give the mini-game set a resource id mapping.
        /// </summary>
        protected virtual Dictionary<string, AnimationBuilder.Implementation.ResourceProviders.ObjectPath> ResourceMapping => null;
        protected abstract IMinigameActionBuilder<MiniGameStartV2Model<TApiPreviewDto>, MiniGameClickV2Model<TApiPreviewDto, TApiPlayDto>> GetActionBuilder(BonusGameData bonusGameData, object additionalInfo);

        protected virtual IInputProcessor<MiniGameStartV2Model<TApiPreviewDto>, MiniGameClickV2Model<TApiPreviewDto, TApiPlayDto>> GetInputProcessor(BonusGameData bonusGameData, object additionalInfo)
        {
            // Default processor built with "root" and the "item_{0}" format pattern. A new
            // instance is returned on each call.
            return new GenericBonusGameInputProcessor<TApiPreviewDto, TApiPlayDto>("root", "item_{0}");
        }

        /// <summary>
        /// Null unless overridden, in which case the action factory provider is built without wheel
        /// rotation factories.
        /// </summary>
        protected virtual IDictionary<string, ISectorWheelRotationAnimationFactory> SectorWheelRotationAnimationProviders { get; }

        /// <summary>
        /// The action builder and the input processor are requested anew on each call, with the
        /// same bonus data and additional info.
        /// </summary>
        protected override IMiniGameContainer<TApiPreviewDto, TApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
        {
            var container = new MiniGameContainer<TApiPreviewDto, TApiPlayDto, MiniGameStartV2Model<TApiPreviewDto>, MiniGameClickV2Model<TApiPreviewDto, TApiPlayDto>>(
                new MiniGameSet<TApiPreviewDto, TApiPlayDto, MiniGameStartV2Model<TApiPreviewDto>, MiniGameClickV2Model<TApiPreviewDto, TApiPlayDto>>(
                    0,
                    ResourcePaths,
                    ResourceMapping,
                    new GenericBonusGameDataBuilder<TApiPreviewDto, TApiPlayDto>(),
                    GetActionBuilder(bonusGameData, additionalInfo),
                    GetInputProcessor(bonusGameData, additionalInfo)));

            // Only the publisher and wheel factories are passed. The provider therefore uses its
            // default event bus topic and receives no image loader or gamer settings.
            var actionFactoryProvider = new BonusGameActionFactoryContainerProvider(_eventBusPublisher, SectorWheelRotationAnimationProviders);

            container.SetActionFactoryContainerProvider(actionFactoryProvider);

            return container;
        }
    }
}
