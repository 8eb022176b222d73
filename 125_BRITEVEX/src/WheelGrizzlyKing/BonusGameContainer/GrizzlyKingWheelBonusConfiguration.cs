/*
 * Configures the Grizzly King wheel bonus for one skin and builds its mini-game container on
 * demand. The base class gets the fixed holder id and the asset tag passed in, and the skin id
 * goes on to the action builder. Each call to GetBonusGameContainer assembles a new set from the
 * constants' resource paths and mapping. The set also gets a data builder over the given bonus
 * data, an action builder for this skin and a new input processor from the factory.
 */
using System;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.WheelGrizzlyKing.BonusGameContainer.Builders;
using BRITEVEX.WheelGrizzlyKing.BonusGameContainer.Models;

namespace BRITEVEX.WheelGrizzlyKing.BonusGameContainer
{
	/// <summary>
	/// Представляет конфигурацию бонуса колеса Grizzly King.
	/// </summary>
	public class GrizzlyKingWheelBonusConfiguration : BonusGameConfigurationBase<GrizzlyKingWheelStartModel, GrizzlyKingWheelClickModel>
	{
		/// <summary>
		/// Название тега, что указывает, какие ресурсы использовать.
		/// </summary>
		private readonly string assetsTag;

		/// <summary>
		/// Selects the background used by the action builder; the registration module passes 0 to
		/// 3.
		/// </summary>
		private readonly int _skinId;

		/// <inheritdoc />
		public override string HolderId => "FeatureTopMostHolder";

		/// <inheritdoc />
		public override string AssetTag => assetsTag;

		public GrizzlyKingWheelBonusConfiguration(string assetsTag, int skinId, IMiniGameSceneProvider miniGameSceneProvider, IActionFactoryContainerProvider actionFactory, Func<IInputProcessor<GrizzlyKingWheelStartModel, GrizzlyKingWheelClickModel>> inputProcessorFactory, IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory) : base(miniGameSceneProvider, actionFactory, inputProcessorFactory, bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
		{
			this.assetsTag = assetsTag;
			_skinId = skinId;
		}

		/// <inheritdoc />
		protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
		{
			// The set id 0 equals BonusGameId; InputProcessorFactory is invoked here, so each
			// container gets its own processor.
			MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, GrizzlyKingWheelStartModel, GrizzlyKingWheelClickModel> container = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, GrizzlyKingWheelStartModel, GrizzlyKingWheelClickModel>(new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, GrizzlyKingWheelStartModel, GrizzlyKingWheelClickModel>(0, GrizzlyKingWheelBonusConstants.BonusResourcePaths, AnimationBuilder.Implementation.ResourceMappingUtils.ParseDictionary(GrizzlyKingWheelBonusConstants.ResourceIdMapping), new GrizzlyKingWheelBonusDataBuilder(bonusGameData), new GrizzlyKingWheelBonusActionBuilder(_skinId), InputProcessorFactory()), MiniGameSceneProvider);
			// The action factory provider is attached after construction, before the container is
			// returned to the caller.
			container.SetActionFactoryContainerProvider(ActionFactory);
			return container;
		}
	}
}
