/*
 * Configures the SuperBucks bonus game on top of BonusGameConfigurationV2. The shared services go
 * to the base class, while the asset tag, resource paths and holder id given at construction are
 * stored and returned by the overrides. The resource id mapping is parsed from the constants. The
 * input processor and action builder are created as new objects for the bonus game data they are
 * handed.
 */
using BonusGame.Api.Model.Dto;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Common.InputProcessor;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.BonusGame.ModelV2;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.SuperBucksBonus.BonusGameContainer.Builders;
using BRITEVEX.SuperBucksBonus.BonusGameContainer.Models;
using System.Collections.Generic;
using BonusGame.Api.Service.V2;

namespace BRITEVEX.SuperBucksBonus.BonusGameContainer
{
	public class SuperBucksBonusConfiguration : BonusGameConfigurationV2<SuperBucksBonusPreviewModel, SuperBucksBonusPlayModel>
	{
		private string _holderId;
		private string _assetTag;
		private string[] _resourcePaths;

		public SuperBucksBonusConfiguration(IEventBusPublisher eventBusPublisher,
			IBonusGameServiceV2Api bonusGameServiceApi, IExecutionStrategies executionStrategies,
			SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory, string assetTag,
			string[] resourcePaths, string holderId) : base(eventBusPublisher, bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
		{
			this._assetTag = assetTag;
			this._resourcePaths = resourcePaths;
			this._holderId = holderId;
		}

		public override string HolderId
		{
			get
			{
				return this._holderId;
			}
		}

		public override string AssetTag
		{
			get
			{
				return this._assetTag;
			}
		}

		protected override string[] ResourcePaths
		{
			get
			{
				return this._resourcePaths;
			}
		}

		/// <summary>
		/// Each read parses the constant mapping again, so every access yields a new dictionary.
		/// </summary>
		protected override Dictionary<string, ObjectPath> ResourceMapping
		{
			get
			{
				return GetResourceIdMapping();
			}
		}

		protected override IInputProcessor<MiniGameStartV2Model<SuperBucksBonusPreviewModel>, MiniGameClickV2Model<SuperBucksBonusPreviewModel, SuperBucksBonusPlayModel>> GetInputProcessor(BonusGameData bonusGameData, object additionalInfo)
		{
			// The template is the same item_ prefix that the click animation joins to the chosen
			// index, followed by a {0} placeholder, so both use one naming scheme for items.
			return new GenericBonusGameInputProcessor<SuperBucksBonusPreviewModel, SuperBucksBonusPlayModel>(
				SuperBucksBonusConstants.GameId,
				SuperBucksBonusConstants.ItemPattern + "{0}"
			);
		}

		protected override IMinigameActionBuilder<MiniGameStartV2Model<SuperBucksBonusPreviewModel>, MiniGameClickV2Model<SuperBucksBonusPreviewModel, SuperBucksBonusPlayModel>> GetActionBuilder(BonusGameData bonusGameData, object additionalInfo)
		{
			// additionalInfo is passed on, but the builder keeps only the bonus game data.
			return new SuperBucksBonusActionBuilder(bonusGameData, additionalInfo);
		}

		private static Dictionary<string, ObjectPath> GetResourceIdMapping()
		{
			return ResourceMappingUtils.ParseDictionary(SuperBucksBonusConstants.ResourceIdMapping);
		}
	}
}
