/*
 * Configures the Samurai Honor jackpot pick bonus: it supplies holder id, asset tag and background
 * to the base class, and builds a container for each bonus game. The mini-game set combines the
 * scene object, its resource map, a data builder fed with the jackpot regex and reward map, an
 * action builder, and a click processor that resolves clicked item_ objects under game. The set is
 * wrapped in a container given an action factory provider that publishes through the injected
 * event bus.
 */
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.JackpotPickBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.JackpotPickBonus.BonusGameContainer.SamuraiHonor
{
	public class SamuraiHonorBonusGameConfiguration : BonusGameConfigurationV1Base
	{
		private readonly IEventBusPublisher _eventBusPublisher;

		/// <summary>
		/// Same holder the jackpot panel info in SamuraiHonorBonusGameConstants uses.
		/// </summary>
		public override string HolderId => "FeatureTopMostHolder";

		public override string AssetTag => "samurai_honor_jackpot_bonus_game";

		public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

		public SamuraiHonorBonusGameConfiguration(IEventBusPublisher eventBusPublisher, IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory)
			: base(bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
		{
			_eventBusPublisher = eventBusPublisher;
		}

		protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
		{
			// The regex and scene path literals equal JpRegexPattern and BonusGameSceneObjectPath
			// in the constants. A new data builder is created per call, so each container has its
			// own cached state.
			MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel> miniGameSet = new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel>(0, new string[1] { "JackpotPickBonus/SamuraisHonor/game/scene@.object" }, GetResourceIdMapping(), new JackpotPickBonusGameDataBuilder("\\\"(samurai.*\\d)\\\"+\\s*:\\s*([0-9.]+)", SamuraiHonorBonusGameConstants.RewardIdToWinTypeMap, bonusGameData), new SamuraiHonorJackpotPickBonusGameActionBuilder(0), new MiniGameMultiClickInputProcessor<JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel>("item_{0}", "game"));
			// Publishes through the injected bus under the BRITEVEX.BonusGame name; the remaining
			// arguments are left null.
			BonusGameActionFactoryContainerProvider actionFactoryContainerProvider = new BonusGameActionFactoryContainerProvider(_eventBusPublisher, null, "BRITEVEX.BonusGame", null, null);
			MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel> miniGameContainer = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel>(miniGameSet, null);
			// The provider is set before the container is handed back to the base class.
			miniGameContainer.SetActionFactoryContainerProvider(actionFactoryContainerProvider);
			return miniGameContainer;
		}

		private static Dictionary<string, ObjectPath> GetResourceIdMapping()
		{
			// Builds the name-to-object-path map for the scene and converts it with
			// ResourceMappingUtils.
			return ResourceMappingUtils.ParseDictionary(SamuraiHonorBonusGameConstants.BonusResourceIdMapping("JackpotPickBonus/SamuraisHonor/game/scene@.object"));
		}
	}
}
