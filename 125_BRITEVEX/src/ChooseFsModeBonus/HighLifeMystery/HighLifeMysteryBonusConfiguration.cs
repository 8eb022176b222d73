/*
 * Configures the HighLifeMystery pick bonus and holds the node names, sound ids and text patterns
 * its builders share. GetBonusGameContainer builds a fresh mini game set for each round from one
 * resource path and a resource id map. The set also gets a HighLifeMysteryDataBuilder fed with the
 * round's bonus data, a HighLifeMysteryActionBuilder and a ChooseFsModeBonusInputProcessor. The
 * method then attaches an action factory container provider built on the event bus publisher. The
 * constants class maps each name to an ObjectPath under the resource path. The builders use the
 * same names through a static import, so the map and the builders' node names must agree.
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
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.ChooseFsModeBonus.BonusGameContainer;
using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Models;
using BRITEVEX.ChooseFsModeBonus.HighLifeMystery.Builders;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.ChooseFsModeBonus.HighLifeMystery
{
	public class HighLifeMysteryBonusConfiguration : BonusGameConfigurationV1Base
	{
		private readonly IEventBusPublisher _eventBusPublisher;
		private readonly string _resourcePath;

		public HighLifeMysteryBonusConfiguration(
			IEventBusPublisher eventBusPublisher,
			string assetTag,
			string resourcePath,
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
			AssetTag = assetTag;
			_eventBusPublisher = eventBusPublisher;
			_resourcePath = resourcePath;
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
			var container = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto,
				ChooseFsModeBonusStartModel,
				ChooseFsModeBonusClickModel>(
				new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, ChooseFsModeBonusStartModel,
					ChooseFsModeBonusClickModel>(
					0,
					new[] {_resourcePath},
					GetResourceIdMapping(),
					new HighLifeMysteryDataBuilder(bonusGameData),
					new HighLifeMysteryActionBuilder(),
					new ChooseFsModeBonusInputProcessor()
				)
			);

			var actionFactoryContainerProvider = new BonusGameActionFactoryContainerProvider(_eventBusPublisher);

			container.SetActionFactoryContainerProvider(actionFactoryContainerProvider);

			return container;
		}

		/// <summary>
		/// Resolves the constant table below against _resourcePath, which is also the set's only
		/// resource path.
		/// </summary>
		private Dictionary<string, ObjectPath> GetResourceIdMapping()
		{
			return ResourceMappingUtils.ParseDictionary(
				HighLifeMysterySuperFSChooseConstants.PickBonusIdMapping(_resourcePath));
		}
	}

	public class HighLifeMysterySuperFSChooseConstants
	{
		/// <summary>
		/// Number of pick slots; the click animation walks slots 0..4, and the map covers item_,
		/// fs_count_, sound_click_ and multiplier_count_ for indices 0..4.
		/// </summary>
		public const int BonusChooseOptionsCount = 5;

		/// <summary>
		/// Reward type whose info holds the free spin amount and the other reward settings.
		/// </summary>
		public const string GoodsReward = "GOODS";

		public const string HighLifeFSBonusWithMultipliersEvent = "HighLifeFSBonusWithMultipliersEvent";

		public const string SoundBgId = "sound_bg";

		public const string GameId = "game";

		/// <summary>
		/// Pause inserted before the reward events in the click response.
		/// </summary>
		public const int AnimationDelay = 2000;

		public const string ItemPattern = "item_";
		public const string FsCountPattern = "fs_count_";
		public const string SoundClickPattern = "sound_click_";

		public const string MultipliersPattern = "multiplier_count_";
		/// <summary>
		/// Format used when a combination has exactly three multipliers; other lengths use the
		/// single form below.
		/// </summary>
		public const string SuperPreviewItemMultiplierTxtPattern = "x{0}, x{1}, x{2}";
		public const string SuperPreviewItemSingleMultiplierTxtPattern = "x{0}";

		/// <summary>
		/// Nine nodes, 0..8, in the map below. Node 0 holds the ? symbol, and 1..4 and 5..8 hold
		/// two copies of the four other items' values.
		/// </summary>
		public const string MysteryMultipliersPattern = "multi_counter_";
		public const string FS_Counter_Pattern = "FS_counter_";
		public const string MysteryChoiseMultipliersNode = "mysteryMultiplier";
		public const string MysteryChoiseFSCountNode = "mysteryFSCount";
		/// <summary>
		/// When the mystery slot is picked, both mystery nodes wait on this same state id.
		/// </summary>
		public const string MysteryChoiseMultipliersAnimId = "transition";
		public const string MysteryChoiseSymbol = "?";
		/// <summary>
		/// Same value as the slot index that triggers the mystery reveal in
		/// BuildClickResponseAnimation.
		/// </summary>
		public const int MysteryChoiseItemNumber = 4;
		/// <summary>
		/// Shift added to PreviewItemId so the preview copies start at mystery node 1, after the ?
		/// on node 0.
		/// </summary>
		public const int MysteryChoiseCounterOffSet = 1;
		/// <summary>
		/// These two nodes receive the real picked values when the mystery slot is chosen.
		/// </summary>
		public const string MysteryChoisePickedItemMultiplierCombination = "multi_counter_end";
		public const string MysteryChoisePickedItemFSCounter = "FS_counter_end";

		/// <summary>
		/// Each entry uses its own name as both the key and the object name. Keys with a bracketed
		/// range cover indexed nodes: 0..4 for per-slot nodes and 0..8 for the mystery counters.
		/// </summary>
		public static Dictionary<string, ObjectPath> PickBonusIdMapping(string resourcePath) =>
			new Dictionary<string, ObjectPath>
			{
				{SoundBgId, new ObjectPath(resourcePath, SoundBgId)},
				{GameId, new ObjectPath(resourcePath, GameId)},
				{ItemPattern + "[0..4]", new ObjectPath(resourcePath, ItemPattern + "[0..4]")},
				{FsCountPattern + "[0..4]", new ObjectPath(resourcePath, FsCountPattern + "[0..4]")
				},
				{SoundClickPattern + "[0..4]", new ObjectPath(resourcePath, SoundClickPattern + "[0..4]")},
				{MultipliersPattern + "[0..4]", new ObjectPath(resourcePath, MultipliersPattern + "[0..4]")
				},
				{MysteryMultipliersPattern + "[0..8]", new ObjectPath(resourcePath, MysteryMultipliersPattern + "[0..8]")},
				{FS_Counter_Pattern + "[0..8]", new ObjectPath(resourcePath, FS_Counter_Pattern + "[0..8]")},
				{MysteryChoiseMultipliersNode, new ObjectPath(resourcePath, MysteryChoiseMultipliersNode)},
				{MysteryChoiseFSCountNode, new ObjectPath(resourcePath, MysteryChoiseFSCountNode)},
				{MysteryChoisePickedItemMultiplierCombination, new ObjectPath(resourcePath, MysteryChoisePickedItemMultiplierCombination)},
				{MysteryChoisePickedItemFSCounter, new ObjectPath(resourcePath, MysteryChoisePickedItemFSCounter)}
			};
	}
}
