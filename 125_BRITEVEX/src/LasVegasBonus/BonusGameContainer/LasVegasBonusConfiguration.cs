/*
 * Connects the Las Vegas bonus to the shared bonus-game configuration base by giving its holder id
 * and asset tag, and by building a container for each bonus game it is asked for. Each container
 * wraps a MiniGameSet that combines the bonus constants, the parsed resource-id mapping, a data
 * builder fed with the bonus data and extra info, a new action builder and an input processor from
 * the injected factory.
 */
using System;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.LasVegasBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;

namespace BRITEVEX.LasVegasBonus.BonusGameContainer
{
	public class
		LasVegasBonusConfiguration : BonusGameConfigurationBase<LasVegasBonusStartModel, LasVegasBonusClickModel>
	{
		private readonly IEventBusPublisher _eventBusPublisher;
		public override string HolderId => "holder_puppyGame";
		public override string AssetTag => "las_vegas_bonus";

		public LasVegasBonusConfiguration(IEventBusPublisher eventBusPublisher,
			IMiniGameSceneProvider miniGameSceneProvider,
			IActionFactoryContainerProvider actionFactory,
			Func<IInputProcessor<LasVegasBonusStartModel, LasVegasBonusClickModel>> inputProcessorFactory,
			IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies,
			SceneFactory sceneFactory,
			IBonusGameAnimationPlayerFactory animationPlayerFactory) : base(miniGameSceneProvider, actionFactory,
			inputProcessorFactory, bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
		{
			_eventBusPublisher = eventBusPublisher;
		}

		/// <summary>
		/// Every call makes a new LasVegasBonusActionBuilder, so its stored popup info belongs to
		/// that container alone, and it calls the input-processor factory once.
		/// </summary>
		protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto>
			GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
		{
			var miniGameContainer =
				new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, LasVegasBonusStartModel,
					LasVegasBonusClickModel>(
					new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, LasVegasBonusStartModel,
						LasVegasBonusClickModel>(
						LasVegasBonusConstants.BonusGameId,
						LasVegasBonusConstants.BonusResourcePaths,
						ResourceMappingUtils.ParseDictionary(LasVegasBonusConstants.BonusResourceIdMapping),
						new LasVegasBonusDataBuilder(bonusGameData, additionalInfo),
						new LasVegasBonusActionBuilder(),
						InputProcessorFactory.Invoke()), MiniGameSceneProvider);

			// The action factory provider is attached after construction, before the container is
			// returned to the base class.
			miniGameContainer.SetActionFactoryContainerProvider(ActionFactory);

			return miniGameContainer;
		}
	}
}
