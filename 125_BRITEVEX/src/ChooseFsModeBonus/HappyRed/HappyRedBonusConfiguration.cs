/*
 * Configures a pick bonus game whose container is built for each round from one resource path and
 * a list of multipliers. The base class receives the service API, execution strategies, scene
 * factory and animation player factory. This type supplies the holder id, the asset tag, an empty
 * MFE background and the container. GetBonusGameContainer puts a HappyRed data builder, a HappyRed
 * action builder and a ChooseFsModeBonusInputProcessor into one mini game set. The data builder is
 * fed with the round's bonus data and the multipliers. The method then attaches an action factory
 * container provider built on the event bus publisher.
 */
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.ChooseFsModeBonus.BonusGameContainer;
using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Builders;
using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Models;
using BRITEVEX.ChooseFsModeBonus.HappyRed.Builders;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.ChooseFsModeBonus.HappyRed
{
	public class HappyRedBonusConfiguration : BonusGameConfigurationV1Base
	{
		private readonly string _resourcePath;
		/// <summary>
		/// Each HappyRedBonusDataBuilder receives this list unchanged; the field holds a reference
		/// to the caller's list.
		/// </summary>
		private readonly IReadOnlyList<double> _multipliers;

		private readonly EventBus.IEventBusPublisher _eventBusPublisher;

		public HappyRedBonusConfiguration(
			IEventBusPublisher eventBusPublisher,
			string assetTag,
			string resourcePath,
			IReadOnlyList<double> multipliers,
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
			_eventBusPublisher = eventBusPublisher;

			AssetTag = assetTag;
			_resourcePath = resourcePath;
			_multipliers = multipliers;
		}

		public override string HolderId => "FeatureTopMostHolder";
		public override string AssetTag { get;  }

		public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;
		
		/// <summary>
		/// A new container and new builders are created on every call, so no builder state carries
		/// over from one round to the next.
		/// </summary>
		protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(
			BonusGameData bonusGameData, object additionalInfo)
		{
			var container =
				new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, ChooseFsModeBonusStartModel,
					ChooseFsModeBonusClickModel>(
					new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, ChooseFsModeBonusStartModel,
						ChooseFsModeBonusClickModel>(
						0,
						new[] {_resourcePath},
						GetResourceIdMapping(),
						new HappyRedBonusDataBuilder(bonusGameData, _multipliers),
						new HappyRedBonusActionBuilder(),
						new ChooseFsModeBonusInputProcessor()
					)
			);


			// Attaching the provider after the container is built is the step that hands this
			// configuration's event bus publisher to the container.
			var actionFactoryContainerProvider = new BonusGameActionFactoryContainerProvider(_eventBusPublisher);

			container.SetActionFactoryContainerProvider(actionFactoryContainerProvider);

			return container;
		}

		/// <summary>
		/// Builds the id-to-ObjectPath map from the shared ChooseFsModeBonusConstants table rooted
		/// at _resourcePath, which is also the set's only resource path.
		/// </summary>
		private Dictionary<string, ObjectPath> GetResourceIdMapping()
		{
			return ResourceMappingUtils.ParseDictionary(
				ChooseFsModeBonusConstants.PickBonusIdMapping(_resourcePath));
		}
	}
}
