/*
 * Sets up the Cubs and Joeys wheel bonus as a bonus game configuration. It supplies a fixed holder
 * id and the asset tag, and on request builds a mini-game container that joins a data builder, an
 * action builder and an input processor. The constructor keeps the asset tag, the balance service
 * and the currency id, and passes every other dependency to the base class. GetBonusGameContainer
 * reads the current balance in that currency and gives it to the data builder. It attaches the
 * action factory provider to the container after construction and before returning it.
 */
using System;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.WheelCubsAndJoeys.BonusGameContainer.Builders;
using BRITEVEX.WheelCubsAndJoeys.BonusGameContainer.Model;

namespace BRITEVEX.WheelCubsAndJoeys.BonusGameContainer
{
    public class CubsAndJoeysWheelBonusConfiguration : BonusGameConfigurationBase<CubsAndJoeysWheelBonusStartModel, CubsAndJoeysWheelBonusClickModel>
    {
        /// <summary>
        /// Set once in the constructor and returned unchanged by AssetTag.
        /// </summary>
        private readonly string _assetsTag;
        private readonly ISecondCurrencyBalanceService _secondCurrencyBalanceService;
        /// <summary>
        /// Currency whose balance is looked up each time a container is built.
        /// </summary>
        private readonly CurrencyId _currencyId;

        /// <summary>
        /// A constant, the same for every instance whatever the constructor receives.
        /// </summary>
        public override string HolderId => "FeatureTopMostHolder";
        public override string AssetTag => _assetsTag;

        public CubsAndJoeysWheelBonusConfiguration(string assetsTag, ISecondCurrencyBalanceService secondCurrencyBalanceService, CurrencyId currencyId,
                                                   IMiniGameSceneProvider miniGameSceneProvider,
                                                   IActionFactoryContainerProvider actionFactory, Func<IInputProcessor<CubsAndJoeysWheelBonusStartModel, CubsAndJoeysWheelBonusClickModel>> inputProcessorFactory,
                                                   IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory)
            : base(miniGameSceneProvider, actionFactory, inputProcessorFactory, bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            _assetsTag = assetsTag;
            _secondCurrencyBalanceService = secondCurrencyBalanceService;
            _currencyId = currencyId;
        }

        /// <summary>
        /// Neither bonusGameData nor additionalInfo is used. The container depends only on the
        /// constants, the balance read below and the providers held by the base class.
        /// </summary>
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
        {
            // The balance is read anew for each container.
            var secondCurrencyBalance = _secondCurrencyBalanceService.GetCurrencyBalance(_currencyId);
            // The set gets the literal 0, the resource paths, and the id mapping, which is parsed
            // again on every call. InputProcessorFactory is invoked once per container, so each
            // container holds whatever that call returns.
            var container =
                new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, CubsAndJoeysWheelBonusStartModel,
                    CubsAndJoeysWheelBonusClickModel>(new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto,
                                        CubsAndJoeysWheelBonusStartModel, CubsAndJoeysWheelBonusClickModel>(
                                        0, CubsAndJoeysWheelBonusConstants.BonusResourcePaths,
                                        ResourceMappingUtils.ParseDictionary(CubsAndJoeysWheelBonusConstants.ResourceIdMapping),
                                        new CubsAndJoeysWheelBonusDataBuilder(secondCurrencyBalance),
                                        new CubsAndJoeysWheelBonusActionBuilder(), InputProcessorFactory()),
                        MiniGameSceneProvider);

            // The provider is attached here, after the container exists, so the caller always
            // receives a container that already has it.
            container.SetActionFactoryContainerProvider(ActionFactory);
            return container;
        }
    }
}
