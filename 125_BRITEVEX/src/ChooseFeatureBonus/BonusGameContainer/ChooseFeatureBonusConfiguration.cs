/*
 * Supplies the choose-feature bonus with its holder id, asset tag and a mini-game container built
 * for the bonus type. GetBonusGameContainer assembles one mini-game set from the scene paths, the
 * resource id mapping, a data builder over the bonus data, an action builder and an input
 * processor. It then gives the container an action factory provider built from the event bus
 * publisher passed to the constructor. The bonus type picks both the loaded paths and the action
 * builder through two lookup tables in ChooseFeatureBonusConstants.
 */
namespace BRITEVEX.ChooseFeatureBonus.BonusGameContainer
{
	using System.Collections.Generic;
	using AnimationBuilder.Implementation;
	using AnimationBuilder.Implementation.ResourceProviders;
	using BonusGame.Backgrounds;
	using global::BonusGame.Api.Model.Dto;
	using global::BonusGame.Api.Model.Dto.V1;
	using global::BonusGame.Api.Service.V1;
	using BonusGame.Common;
	using BonusGame.Controller;
	using ContentSystem.Scenes;
	using EventBus;
	using Models;
	using MinigameCore.Contracts;
	using MinigameCore.Implementation;
	using SF.Common.Utils;

	public class ChooseFeatureBonusConfiguration : BonusGameConfigurationV1Base
	{
		private readonly IEventBusPublisher _eventBusPublisher;
		private readonly string _resourcePath;
		private readonly string _startPopupPath;

		public ChooseFeatureBonusConfiguration(IEventBusPublisher eventBusPublisher, string assetTag, string resourcePath, string startPopupPath,
			IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory)
			: base(bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
		{
			_eventBusPublisher = eventBusPublisher;
			// AssetTag is a get-only auto property, so it can be assigned only here in the
			// constructor.
			AssetTag = assetTag;
			_resourcePath = resourcePath;
			_startPopupPath = startPopupPath;
		}

		public override string HolderId => "FeatureTopMostHolder";

		public override string AssetTag { get; }

		public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

		protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
		{
			var miniGameContainer = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, ChooseFeatureBonusStartModel, ChooseFeatureBonusClickModel>(
				new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, ChooseFeatureBonusStartModel, ChooseFeatureBonusClickModel>(
					0,
					GetPaths(bonusGameData.Type),
					GetResourceIdMapping(),
					new ChooseFeatureBonusDataBuilder(bonusGameData),
					GetActionBuilder(bonusGameData.Type),
					new ChooseFeatureBonusInputProcessor()
				)
			);

			var actionFactoryContainerProvider = new BonusGameActionFactoryContainerProvider(_eventBusPublisher);

			miniGameContainer.SetActionFactoryContainerProvider(actionFactoryContainerProvider);

			return miniGameContainer;
		}

		private Dictionary<string, ObjectPath> GetResourceIdMapping()
		{
			return ResourceMappingUtils.ParseDictionary(
				ChooseFeatureBonusConstants.PickBonusIdMapping(_resourcePath, _startPopupPath));
		}

		private string[] GetPaths(string bonusGameType)
		{
			// Indexing throws KeyNotFoundException for a type absent from the table. Types mapped
			// to false load only the main scene, so registrations that pass a null popup path
			// never add it to the paths.
			return ChooseFeatureBonusConstants.AvailabilityStartPoupByGameId[bonusGameType]
				? new[] { _resourcePath, _startPopupPath }
				: new[] { _resourcePath };
		}

		private IMinigameActionBuilder<ChooseFeatureBonusStartModel, ChooseFeatureBonusClickModel> GetActionBuilder(string bonusGameType)
		{
			// Every type that loads the start popup maps to false here. The plain builder, whose
			// start sequence waits on the popup's close button, is therefore chosen only where
			// that popup is loaded.
			return ChooseFeatureBonusConstants.IsBackgroundAnimatedByGameId[bonusGameType]
				? new ChooseFeatureBonusWithAnimBackgroundActionBuilder()
				: new ChooseFeatureBonusActionBuilder() as IMinigameActionBuilder<ChooseFeatureBonusStartModel, ChooseFeatureBonusClickModel>;
		}
	}
}
