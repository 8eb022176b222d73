/*
 * Configures the pick-and-smash bonus game and assembles its minigame container. The constructor
 * reads the asset tag from the registration context and creates the two value formatters.
 * GetBonusGameContainer then wires a data builder, an action builder that shares those formatters,
 * an input processor and a resource map built from the context's game, start and end popup paths.
 * Last, it attaches an action factory provider that carries the event bus.
 */
namespace BRITEVEX.CashOrSmashBonus.BonusGameContainer
{

    using global::BonusGame.Api.Service.V1;

    using ContentSystem.Scenes;

    using EventBus;

    using global::BonusGame.Api.Model.Dto;
    using global::BonusGame.Api.Model.Dto.V1;

    using SF.Common.Utils;

    using BRITEVEX.AnimationBuilder.Implementation;
    using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

    using BRITEVEX.BonusGame.Backgrounds;
    using BRITEVEX.BonusGame.Common;
    using BRITEVEX.BonusGame.Controller;
    using BRITEVEX.CashOrSmashBonus.BonusGameContainer.Models;
    using BRITEVEX.CashOrSmashBonus.Registration;
    using BRITEVEX.MinigameCore.Contracts;
    using BRITEVEX.MinigameCore.Implementation;
    using BRITEVEX.TextValueFormatter.Contracts;
    using BRITEVEX.TextValueFormatter.Implementation;

    using System.Collections.Generic;

    /// <summary>
    /// Supplies the holder id, asset tag, background description and container factory to the V1
    /// bonus game base.
    /// </summary>
    class CashOrSmashConfiguration : BonusGameConfigurationV1Base
    {
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly RegistrationContext _context;
        private readonly IValueFormatter _valueFormatter;
        private readonly IValueFormatter _winValueFormatter;

        public CashOrSmashConfiguration(
            IEventBusPublisher eventBusPublisher,
            RegistrationContext context,
            IBonusGameServiceV1Api bonusGameServiceApi,
            IExecutionStrategies executionStrategies,
            SceneFactory sceneFactory,
            IBonusGameAnimationPlayerFactory animationPlayerFactory
        ) : base(
            bonusGameServiceApi,
            executionStrategies,
            sceneFactory,
            animationPlayerFactory)
        {
            _eventBusPublisher = eventBusPublisher;
            _context = context;
            // Read from the context once, so later context changes do not affect it.
            AssetTag = _context.AssetTag;
            // Both formatters are created once per configuration and passed to every action
            // builder that GetBonusGameContainer creates.
            _valueFormatter = new StaticFormatterShort("#,0");
            _winValueFormatter = new CommaSeparatedRangeFormatter("");
        }

        public override string HolderId => "FeatureTopMostHolder";
        public override string AssetTag { get; }
        public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

        /// <summary>
        /// Builds a new container on each call. The popup paths are passed in the order game,
        /// start, end, which is the same order used for the resource map. The container's second
        /// argument is null.
        /// </summary>
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(
            BonusGameData bonusGameData, object additionalInfo)
        {
            MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, CashOrSmashStartModel,
                CashOrSmashClickModel> combineMiniGameContainer = new MiniGameContainer<BonusGameApiPreviewDto,
                    BonusGameApiPlayDto, CashOrSmashStartModel, CashOrSmashClickModel>(
                new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, CashOrSmashStartModel,
                    CashOrSmashClickModel
                >(
                    0,
                    new[] { _context.GamePopupPath, _context.StartPopupPath, _context.EndPopupPath },
                    GetResourceIdMapping(),
                    new CashOrSmashDataBuilder(bonusGameData),
                    new CashOrSmashActionBuilder(_valueFormatter, _winValueFormatter),
                    new CashOrSmashInputProcessor()
                ),
                null
            );

            // Only the event bus and the "BRITEVEX.BonusGame" name are supplied. The other provider
            // arguments are null.
            var bonusGameContainerArgs = new BonusGameActionFactoryContainerProvider(
                _eventBusPublisher,
                null,
                "BRITEVEX.BonusGame",
                null,
                null
            );

            // The provider is attached before the container is returned, so the action builder's
            // series builders get their factories from it.
            combineMiniGameContainer.SetActionFactoryContainerProvider(bonusGameContainerArgs);

            return combineMiniGameContainer;
        }

        /// <summary>
        /// Builds the resource id map from the three popup paths in the same order as the
        /// container's path array, and parses it into ObjectPath entries.
        /// </summary>
        private Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            return ResourceMappingUtils.ParseDictionary(
                CashOrSmashConstants.PickBonusIdMapping(
                    _context.GamePopupPath,
                    _context.StartPopupPath,
                    _context.EndPopupPath
                )
            );
        }
    }
}
