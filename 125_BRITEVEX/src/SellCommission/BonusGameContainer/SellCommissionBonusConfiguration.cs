/*
 * Plugs the sell-commission bonus into the version 1 bonus game framework. The base class receives
 * the service, execution, scene and animation dependencies, while the event bus publisher is kept
 * here for the action factories. Each call to GetBonusGameContainer assembles a new minigame from
 * the constants' game id, resource paths and id map, together with new data, action and input
 * builders. It then attaches an action factory provider built around the publisher.
 */
using System.Collections.Generic;

using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;

using ContentSystem.Scenes;

using EventBus;
using EventBus.Events.Availability;

using global::BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using global::BRITEVEX.AnimationBuilder.Implementation;
using global::BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using global::BRITEVEX.BonusGame.Backgrounds;
using global::BRITEVEX.BonusGame.Common;
using global::BRITEVEX.BonusGame.Controller;

using SF.Common.Utils;

using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.SellCommission.BonusGameContainer.Models;

using Newtonsoft.Json;

namespace BRITEVEX.SellCommission.BonusGameContainer
{
	public class SellCommissionBonusConfiguration : BonusGameConfigurationV1Base
	{
		/// <summary>
		/// Holder id and asset tag come from the shared constants, and no background description is
		/// used.
		/// </summary>
		public override string HolderId { get {return SellCommissionBonusConstants.BonusGameHolderId; } }
		public override string AssetTag { get { return SellCommissionBonusConstants.AssetTag; } }

		public override MfeBackgroundDto MfeDescription { get { return MfeBackgroundConstants.None; } }

		public SellCommissionBonusConfiguration(IEventBusPublisher eventBusPublisher, IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory)
			: base(bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
		{
			_eventBusPublisher = eventBusPublisher;
		}

		/// <summary>
		/// The bonus game data and additional info go only to the data builder, which parses the
		/// info for bet averages.
		/// </summary>
		protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
		{
			var bonusMultiStateWithZeroInfoMinigame = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, MiniGameStartModel, SellCommissionBonusClickModel>(
				new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, MiniGameStartModel, SellCommissionBonusClickModel>(
					SellCommissionBonusConstants.BonusGameId,
					SellCommissionBonusConstants.BonusResourcePaths,
					GetResourceIdMapping(),
					new SellCommissionBonusDataBuilder(bonusGameData, additionalInfo),
					new SellCommissionBonusActionBuilder(),
					new SellCommissionBonusInputProcessor()
				)
			);

			// The provider is set before returning, so the container is complete when the caller
			// gets it; the provider's second argument is passed as null.
			var bonusGameActionFactoryContainerProvider = new BonusGameActionFactoryContainerProvider(_eventBusPublisher, null);
			bonusMultiStateWithZeroInfoMinigame.SetActionFactoryContainerProvider(bonusGameActionFactoryContainerProvider);

			return bonusMultiStateWithZeroInfoMinigame;
		}

		readonly IEventBusPublisher _eventBusPublisher;
		
		/// <summary>
		/// Converts the constant id-to-path dictionary through ResourceMappingUtils on every call.
		/// </summary>
		private static Dictionary<string, ObjectPath> GetResourceIdMapping()
		{
			return ResourceMappingUtils.ParseDictionary(SellCommissionBonusConstants.BonusResourceIdMapping);
		}
	}
}
