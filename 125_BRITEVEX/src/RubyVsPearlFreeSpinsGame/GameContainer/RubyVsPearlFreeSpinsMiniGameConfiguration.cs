/*
 * Supplies the bonus-game framework with this free-spins minigame's holder id, asset tag and
 * background, and builds its container when asked. GetBonusGameContainer wraps one minigame set
 * that joins the scene path, the id-to-object-path mapping, a data builder fed with the bonus game
 * data, an action builder and an input processor. It then attaches an action factory provider that
 * carries the event bus publisher and the wheel rotation animation factories. The publisher is the
 * only state this class keeps beyond what it passes to the base class.
 */
namespace BRITEVEX.RubyVsPearlFreeSpinsGame.GameContainer
{
    using System.Collections.Generic;

    using AnimationBuilder.Implementation;
    using AnimationBuilder.Implementation.ActionFactories;
    using AnimationBuilder.Implementation.ResourceProviders;

    using global::BonusGame.Api.Model.Dto;
    using global::BonusGame.Api.Model.Dto.V1;
    using global::BonusGame.Api.Service.V1;
    using BonusGame.Backgrounds;
    using BonusGame.Common;
    using BonusGame.Controller;

    using ContentSystem.Scenes;

    using EventBus;

    using MinigameCore.Contracts;
    using MinigameCore.Implementation;

    using SF.Common.Utils;

    using BRITEVEX.RubyVsPearlFreeSpinsGame.GameContainer.Data;

    /// <summary>
    ///     Configuration for MiniGame.RubyVsPearl.FreeSpinsMiniGame. 
    /// </summary>
    public class RubyVsPearlFreeSpinsMiniGameConfiguration : BonusGameConfigurationV1Base
    {
        /// <summary>
        /// Not passed to the base constructor; it is used only when each container's action factory
        /// provider is built.
        /// </summary>
        private readonly IEventBusPublisher _eventBusPublisher;

        /// <inheritdoc />
        public RubyVsPearlFreeSpinsMiniGameConfiguration(
            IEventBusPublisher eventBusPublisher,
            IBonusGameServiceV1Api bonusGameServiceApi,
            IExecutionStrategies executionStrategies,
            SceneFactory sceneFactory,
            IBonusGameAnimationPlayerFactory animationPlayerFactory)
            : base(
                bonusGameServiceApi,
                executionStrategies,
                sceneFactory,
                animationPlayerFactory)
        {
            this._eventBusPublisher = eventBusPublisher;
        }

        /// <inheritdoc />
        public override string HolderId => RubyVsPearlFreeSpinsMiniGameConstants.BonusGameHolderId;

        /// <inheritdoc />
        public override string AssetTag => RubyVsPearlFreeSpinsMiniGameConstants.AssetsTag;

        /// <inheritdoc />
        public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

        /// <inheritdoc />
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(
            BonusGameData bonusGameData,
            object additionalInfo)
        {
            // The set gets index 0 and a single scene path, so every resource id resolves under
            // that one scene object; additionalInfo is ignored here.
            var result = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, RubyVsPearlFreeSpinsMiniGameStartModel, RubyVsPearlFreeSpinsMiniGameClickModel>(
                new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, RubyVsPearlFreeSpinsMiniGameStartModel, RubyVsPearlFreeSpinsMiniGameClickModel>(
                    0,
                    new[] { RubyVsPearlFreeSpinsMiniGameConstants.SceneObjectPath },
                    GetResourceIdMapping(),
                    new RubyVsPearlFreeSpinsMiniGameDataBuilder(bonusGameData),
                    new RubyVsPearlFreeSpinsMiniGameActionBuilder(),
                    new RubyVsPearlMiniGameInputProcessor<RubyVsPearlFreeSpinsMiniGameStartModel, RubyVsPearlFreeSpinsMiniGameClickModel>()));

            // The wheel rotation factories are keyed by the wheel item id, so wheel spin actions
            // can find their animation by that id.
            var actionFactoryContainerProvider = new BonusGameActionFactoryContainerProvider(
                this._eventBusPublisher,
                RubyVsPearlFreeSpinsMiniGameConstants.WheelRotationAnimationFactories);

            // Attached after construction, so each returned container already holds its provider.
            result.SetActionFactoryContainerProvider(actionFactoryContainerProvider);
            return result;
        }

        private static Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            // PickBonusIdMapping builds a new dictionary on every call, including range-style keys
            // for items, sectors, arrows and pins.
            return ResourceMappingUtils.ParseDictionary(
                RubyVsPearlFreeSpinsMiniGameConstants.PickBonusIdMapping());
        }
    }
}
