/*
 * Listens on the event bus and opens map selection or map info controllers for skins that have a
 * keyed IMapSelectionResourceProvider. After a selection, it starts any minigame the result
 * returns, through the bonus-game or minigame service. Otherwise it publishes the map's resulting
 * state. Each minigame it starts is kept in _activeMiniGameData with a flag saying whether to
 * reopen the map when it ends, and the matching end event uses up that entry. Map selection only
 * opens once the top panel has supplied a view context.
 */
namespace BRITEVEX.ProgressMap.Controller
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using Autofac;

	using global::BonusGame.Api.Model.Dto;

	using Core;

	using EventBus;
	using EventBus.Extensions;

	using SF.Common.Controllers.Infra;
	using SF.Common.UI;
	using SF.Common.View;

	using BRITEVEX.AutofacExtensions.Controllers;
	using BRITEVEX.AutofacExtensions.Factories;
	using BRITEVEX.EventBusExtensions.Events.Minigame;
	using BRITEVEX.EventBusExtensions.Params;

	using Core.Utils;

	using BRITEVEX.ProgressMap.Command;
	using BRITEVEX.ProgressMap.Dto;
	using BRITEVEX.ProgressMap.UI;


	public class MapRootController : ControllerBase
	{
		private readonly IOverlayFactory _overlayFactory;
		private readonly ControllerFactory _controllerContext;
		private readonly IEventBusSubscriber _eventBusSubscriber;
		private readonly ICommandFactory _commandFactory;
		private readonly IEventBusPublisher _publisher;
		private readonly IComponentContext _componentContext;

		/// <summary>
		/// Id of the last minigame started from a map. It is reported as finished by the next
		/// select-progress result, and cleared then or when the cache is cleaned.
		/// </summary>
		private string _activeMiniGameId;

		private IDisposable _subscription;
		private bool _contextReady;
		/// <summary>
		/// Keyed by minigame or bonus-game id, and true means reopen the map when that game ends.
		/// RiseMiniGameEvent adds entries, the end handlers remove them and CleanProgressMapCache
		/// clears them all.
		/// </summary>
		private Dictionary<string, bool> _activeMiniGameData;
		/// <summary>
		/// Set by either cancel event and passed as SuppressPopup to the next map reopened after a
		/// game. It is reset only when an end handler gets past its two early returns.
		/// </summary>
		private bool _isPopupCancelled;

		public MapRootController(
			IOverlayFactory overlayFactory,
			ControllerFactory controllerContext,
			IEventBusSubscriber eventBusSubscriber,
			ICommandFactory commandFactory,
			IEventBusPublisher publisher,
			IComponentContext componentContext)
		{
			this._overlayFactory = overlayFactory;
			this._controllerContext = controllerContext;
			this._eventBusSubscriber = eventBusSubscriber;
			this._commandFactory = commandFactory;
			this._publisher = publisher;
			this._componentContext = componentContext;
		}

		protected override void OnInitialize()
		{
			// All subscriptions are combined into one disposable so OnDispose releases them
			// together.
			this._subscription =
				new CompositeDisposable(
					this._eventBusSubscriber.Subscribe<OpenProgressMapParams>(
						"BRITEVEX.ProgressMap",
						"OpenProgressMap",
						this.OpenMapSelection),
					this._eventBusSubscriber.Subscribe<int>("BRITEVEX.ProgressMap", "OpenProgressMapInfo", this.OpenMapInfo),
					this._eventBusSubscriber.Subscribe<int>(
						"BRITEVEX.ProgressMap",
						"CleanProgressMapCache",
						this.CleanProgressMapCache),
					this._eventBusSubscriber.Subscribe<MiniGameEventData>(
						"BRITEVEX.MiniGameService",
						"OneClickMiniGameEnded",
						this.OnOneClickMiniGameEnded),
					this._eventBusSubscriber.Subscribe<object>(
						"BRITEVEX.MiniGameService",
						"CancelShowMapAfterMiniGame",
						a =>
						{
							this._isPopupCancelled = true;
						}),
					this._eventBusSubscriber.Subscribe<object>(
						"BRITEVEX.BonusGame",
						"CancelShowMapAfterBonusGame",
						a =>
						{
							this._isPopupCancelled = true;
						}),
					this._eventBusSubscriber.Subscribe<BonusGameData>(
						"BRITEVEX.BonusGame",
						"BonusGameEnded",
						this.BonusGameEnded),
					this._eventBusSubscriber.Subscribe<IViewContext>(
						"BRITEVEX.Arena:TopPanel",
						"TopPanelViewContextUpdated",
						this.OnContextUpdated),
					this._eventBusSubscriber.SubscribeSimple(
						"BRITEVEX.Arena:TopPanel",
						"TopPanelDeinitialized",
						() =>
						{
							// Once the top panel is gone, OpenMapSelection does nothing until a
							// new context arrives.
							this._contextReady = false;
						}));
			this._activeMiniGameData = new Dictionary<string, bool>();
		}

		protected override void OnStart()
		{
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
			this._subscription.Dispose();
		}

		/// <summary>
		/// Packs skin id and suppress flag into parameters and passes CreateAndAddController a
		/// builder that creates T with them. The task yields T's result.
		/// </summary>
		public Task<OperationResult<MapControllerResult>> ShowProgressMap<T>(int skinId, bool suppressPopup)
			where T : MapControllerBase
		{
			var parameters = new MapControllerBase.Parameters(skinId, suppressPopup);
			return this.CreateAndAddController<T, MapControllerResult>(
				this._controllerContext,
				this._overlayFactory,
				factory => factory.CreateEx<T, MapControllerBase.Parameters>(parameters));
		}

		/// <summary>
		/// Acts only on minigames this controller started. An unknown id returns at once, and so
		/// does a skin whose id, cast to MapPopupKind, has no keyed provider; the entry then stays
		/// in the dictionary. If the stored flag is true, the map reopens with the current cancel
		/// flag as suppressPopup.
		/// </summary>
		private void OnOneClickMiniGameEnded(MiniGameEventData miniGameData)
		{
			if (!this._activeMiniGameData.ContainsKey(miniGameData.Guid))
			{
				return;
			}
			if (
				!(this._componentContext?.IsRegisteredWithKey<IMapSelectionResourceProvider>(
					  (MapPopupKind)miniGameData.SkinId) ?? false))
			{
				return;
			}
			if (this._activeMiniGameData[miniGameData.Guid])
			{
				this.OpenMapSelection(new OpenProgressMapParams(miniGameData.SkinId, this._isPopupCancelled));
			}
			// The entry and the cancel flag are cleared whether or not the map was reopened.
			this._activeMiniGameData.Remove(miniGameData.Guid);
			this._isPopupCancelled = false;
		}

		/// <summary>
		/// Same flow as OnOneClickMiniGameEnded, for bonus games. RiseMiniGameEvent records both
		/// kinds in the same dictionary.
		/// </summary>
		private void BonusGameEnded(BonusGameData bonusGameData)
		{
			if (!this._activeMiniGameData.ContainsKey(bonusGameData.Guid))
			{
				return;
			}
			if (
				!(this._componentContext?.IsRegisteredWithKey<IMapSelectionResourceProvider>(
					  (MapPopupKind)bonusGameData.SkinId) ?? false))
			{
				return;
			}
			if (this._activeMiniGameData[bonusGameData.Guid])
			{
				this.OpenMapSelection(new OpenProgressMapParams(bonusGameData.SkinId, this._isPopupCancelled));
			}
			this._activeMiniGameData.Remove(bonusGameData.Guid);
			this._isPopupCancelled = false;
		}

		/// <summary>
		/// Does nothing before OnContextUpdated has set _contextReady, or when the skin has no
		/// keyed provider.
		/// </summary>
		private async void OpenMapSelection(OpenProgressMapParams param)
		{
			int skinId = param.SkinId;
			if (!this._contextReady)
			{
				return;
			}
			if (
				!(this._componentContext?.IsRegisteredWithKey<IMapSelectionResourceProvider>((MapPopupKind)skinId)
				  ?? false))
			{
				return;
			}

			OperationResult<MapControllerResult> result =
				await this.ShowProgressMap<MapSelectionController>(skinId, param.SuppressPopup);
			// A cancelled operation, a null result or ServiceAvailable false all lead to
			// MapServiceUnavailable, and nothing else is published.
			if (result.IsCancelled || result.Result == null || !result.Result.ServiceAvailable)
			{
				this._publisher.Publish("BRITEVEX.ProgressMap", "MapServiceUnavailable", skinId);
				return;
			}

			if (result.Result.States != null && result.Result.States.Any())
			{
				this._publisher.Publish("BRITEVEX.ProgressMap", "ProgressState", result.Result.States);
			}

			// Three outcomes. A returned minigame is started and announced. A select-progress
			// result is announced and also reports any earlier map minigame as finished. Anything
			// else reports the map as active.
			if (result.Result.MiniGame != null)
			{
				this.RiseMiniGameEvent(
					skinId,
					result.Result.MiniGame,
					result.Result.OpenMapAfterMiniGame);
				// The id is kept after starting the game so a later select-progress result can
				// report it through ModuleMiniGameFinished.
				this._activeMiniGameId = result.Result.MiniGame.id;
				this._publisher.Publish(
					"BRITEVEX.MiniGameService",
					"HasModuleMiniGame",
					this._activeMiniGameId);
				this._publisher.Publish("BRITEVEX.ProgressMap", "MiniGameProgressMap", skinId);
			}
			else if (result.Result.IsSelectProgressAction)
			{
				this._publisher.Publish("BRITEVEX.ProgressMap", "SelectProgressMap", skinId);
				if (this._activeMiniGameId != null)
				{
					this._publisher.Publish("BRITEVEX.MiniGameService", "ModuleMiniGameFinished", this._activeMiniGameId);
					this._activeMiniGameId = null;
				}
			}
			else
			{
				this._publisher.Publish("BRITEVEX.ProgressMap", "ActiveProgressMap", skinId);
			}
		}

		private async void OpenMapInfo(int skinId)
		{
			if (
				!(this._componentContext?.IsRegisteredWithKey<IMapSelectionResourceProvider>((MapPopupKind)skinId)
				  ?? false))
			{
				return;
			}

			await this.ShowProgressMap<MapInfoController>(skinId, false);
		}

		/// <summary>
		/// Besides clearing the service cache, drops every tracked game, so their later end events
		/// no longer reopen the map.
		/// </summary>
		private void CleanProgressMapCache(int skinId)
		{
			if (
				!(this._componentContext?.IsRegisteredWithKey<IMapSelectionResourceProvider>((MapPopupKind)skinId)
				  ?? false))
			{
				return;
			}

			this._commandFactory.Get<CleanProgressMapCacheCommand>().Execute(skinId);
			this._activeMiniGameId = null;
			this._activeMiniGameData.Clear();
		}

		/// <summary>
		/// External minigames go to the bonus-game service as a postponed start and others to the
		/// minigame service. Either way, the id is recorded with its reopen flag, and
		/// Dictionary.Add throws ArgumentException if that id is already tracked.
		/// </summary>
		private void RiseMiniGameEvent(int skinId, MapMiniGameDto miniGameModel, bool openMapAfterThisMiniGame)
		{
			if (miniGameModel.external)
			{
				this._publisher.Publish(
					"BRITEVEX.BonusGame",
					"PostponedStartBonusGame",
					new BonusGameData(miniGameModel.id, skinId, miniGameModel.type, BonusLaunchModes.BonusGameSelect));
			}
			else
			{
				this._publisher.Publish(
					"BRITEVEX.MiniGameService",
					"StartMinigameByGuid",
					new MiniGameEventData(miniGameModel.id, skinId, miniGameModel.type));
			}
			this._activeMiniGameData.Add(miniGameModel.id, openMapAfterThisMiniGame);
		}

		/// <summary>
		/// Marks the context ready so OpenMapSelection may proceed, and sets the top panel's
		/// context as this controller's view context.
		/// </summary>
		private void OnContextUpdated(IViewContext context)
		{
			this._contextReady = true;
			this.SetViewContext(context);
		}
	}
}
