/*
 * Plugs the La Museum bonus into the shared bonus game framework with a fixed holder id, asset tag
 * and no MFE background. GetBonusGameContainer puts the game id, the resource paths and the parsed
 * resource id mapping into a MiniGameSet. The set also holds a data builder fed with the bonus
 * data and extra info, the action builder and the input processor. It then attaches an action
 * factory container provider built around the event bus publisher. The base class receives the
 * service API, execution strategies, scene factory and animation player factory; only the
 * publisher is kept here.
 */
using System.Collections.Generic;
using Autofac;
using ContentSystem.Scenes;
using EventBus;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using SF.Common.Utils;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.LaMuseumBonus.BonusGameContainer.Models;

namespace BRITEVEX.LaMuseumBonus.BonusGameContainer
{
	public class LaMuseumBonusConfiguration : BonusGameConfigurationV1Base
	{
		/// <summary>
		/// Used only when building the action factory container provider in GetBonusGameContainer.
		/// </summary>
		private readonly IEventBusPublisher _eventBusPublisher;

		public override string HolderId => "holder_puppyGame";
		public override string AssetTag => "la_museum_bonus";

		public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

		public LaMuseumBonusConfiguration(IEventBusPublisher eventBusPublisher,
			global::BonusGame.Api.Service.V1.IBonusGameServiceV1Api bonusGameServiceApi,
			IExecutionStrategies executionStrategies,
			SceneFactory sceneFactory,
			IBonusGameAnimationPlayerFactory animationPlayerFactory) :
			base(bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
		{
			_eventBusPublisher = eventBusPublisher;
		}

		/// <summary>
		/// Each call creates a new container with new data, action and input builders. The action
		/// builder's voice-over flag therefore starts fresh for every container.
		/// </summary>
		protected override IMiniGameContainer<global::BonusGame.Api.Model.Dto.V1.BonusGameApiPreviewDto, global::BonusGame.Api.Model.Dto.V1.BonusGameApiPlayDto> GetBonusGameContainer(
			global::BonusGame.Api.Model.Dto.BonusGameData bonusGameData, object additionalInfo)
		{
			var miniGameContainer = new MiniGameContainer<global::BonusGame.Api.Model.Dto.V1.BonusGameApiPreviewDto, global::BonusGame.Api.Model.Dto.V1.BonusGameApiPlayDto, LaMuseumBonusStartModel, LaMuseumBonusClickModel>(
				new MiniGameSet<global::BonusGame.Api.Model.Dto.V1.BonusGameApiPreviewDto, global::BonusGame.Api.Model.Dto.V1.BonusGameApiPlayDto, LaMuseumBonusStartModel, LaMuseumBonusClickModel>(
					LaMuseumBonusConstants.BonusGameId,
					LaMuseumBonusConstants.BonusResourcePaths,
					GetResourceIdMapping(),
					new LaMuseumBonusDataBuilder(bonusGameData, additionalInfo),
					new LaMuseumBonusActionBuilder(),
					new LaMuseumBonusInputProcessor()),
				null);
			
			// Only the publisher and the "BRITEVEX.BonusGame" string are passed; every other
			// provider argument is null.
			var actionFactoryContainerProvider = new BonusGameActionFactoryContainerProvider(_eventBusPublisher, null, "BRITEVEX.BonusGame", null, null);
			miniGameContainer.SetActionFactoryContainerProvider(actionFactoryContainerProvider);
			
			return miniGameContainer;
		}

		/// <summary>
		/// Parses the constant mapping text into a new dictionary on every call.
		/// </summary>
		private static Dictionary<string, ObjectPath> GetResourceIdMapping()
		{
			return ResourceMappingUtils.ParseDictionary(LaMuseumBonusConstants.BonusResourceIdMapping);
		}
	}
}
