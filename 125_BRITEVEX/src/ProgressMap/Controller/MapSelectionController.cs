/*
 * Loads a skin's map state and collects configured state levels, plus chips data when configured.
 * When a popup is due, it lets the player pick a progress, an action or a transition and sends
 * that choice to the map service. The outcome goes to Complete as a MapControllerResult. It holds
 * any minigame to start, whether to reopen the map after it, whether a progress was selected,
 * service availability and the state levels. A payment controller is attached as a child while the
 * popup shows, if the popup implements IProgressMapPaymentPresenter.
 */
namespace BRITEVEX.ProgressMap.Controller
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using Core;
	using Core.Http;
	using Core.Model.Common;
	using EventBus;
	using EventBus.Extensions;
	using Monosyne.Ext;
	using XLog;
	using Monosyne.Core.MemoryManagement;
	using BRITEVEX.AutofacExtensions.Controllers;
	using BRITEVEX.AutofacExtensions.Factories;
	using BRITEVEX.Chips.Api.Model;
	using BRITEVEX.Chips.Api.Service;
	using BRITEVEX.ProgressMap.Dto;
	using BRITEVEX.ProgressMap.Model;
	using BRITEVEX.ProgressMap.Registration;
	using BRITEVEX.ProgressMap.Service;
	using BRITEVEX.ProgressMap.UI;

	using SF.Common;
	using SF.Common.Controllers.Infra;
	using SF.Common.Logging;
	using SF.Common.UI;
	using SF.Common.View;

	public class MapSelectionController : MapControllerBase
	{
		/// <summary>
		/// Key in _states that reports selection: 0 after loading and 1 after a successful
		/// SelectProgress.
		/// </summary>
		private const string Selection = "Selection";
		/// <summary>
		/// Maps each configured state type found on the map to its item level, plus the Selection
		/// key. The same dictionary instance is handed to every result that carries states.
		/// </summary>
		private readonly Dictionary<string, int> _states;
		private MapPaymentController _paymentController;
		/// <summary>
		/// When true, ShowMap skips the popup, so only a configured auto-select can make a choice.
		/// </summary>
		private bool _suppressPopup;
		private readonly IEventBusService _eventBusService;
		private IDisposable _subscribes;

		public MapSelectionController(
			Parameters parameters,
			UIFactory uiFactory,
			IOverlayFactory overlayFactory,
			IProgressMapService mapService,
			IChipsService chipsService,
			MapSelectionPopupActivator activator,
			MapSelectionConfigActivator configActivator,
			ControllerFactory controllerContext,
			IEventBusService eventBusService)
			: base(
				parameters,
				uiFactory,
				overlayFactory,
				mapService,
				chipsService,
				activator,
				configActivator,
				controllerContext)
		{
			this._eventBusService = eventBusService;
			this._states = new Dictionary<string, int>();
			this._suppressPopup = parameters.SuppressPopup;
		}

		/// <summary>
		/// Asks the provider for popup resources and publishes RequestUpdateMapConfigInfo.
		/// </summary>
		protected override void OnInitialize()
		{
			this.ResourceProvider.RequestResources();
			this._eventBusService.PublishSimple("BRITEVEX.ProgressMap", "RequestUpdateMapConfigInfo");
		}
		

		protected override void OnDispose()
		{
			this._subscribes.DisposeIfNotNull();
			base.OnDispose();
		}
		static readonly Logger Logger = LogManager.Default.GetLogger("MapSelectionController");
		protected override async void OnStart()
		{
			MapModel model = MapModel.Empty;
			ChipsDtoModel chipsModel = new ChipsDtoModel();
			MapControllerResult result;
			// The view context stays locked and the overlay stays shown only while data loads and
			// the popup is created. ShowMap runs after both are released.
			using (IViewContext lockedContext = await this.ViewContext.Lock())
			using (this.OverlayFactory.Show(lockedContext))
			{
				model = await this.MapService.GetMapState(this.SkinId);
				// An empty model counts as the service being unavailable.
				bool mapServiceAvailable = !model.IsEmpty;

				this.ExtractStates(model);
				this._states[Selection] = 0;

				// Default result, used unchanged if no popup appears. Reopen-after-minigame is
				// true only for a minigame whose type is not in IgnoreOpenMapAfterMiniGames.
				result = new MapControllerResult(
					model.MiniGame,
					model.MiniGame != null && !this.ConfigProvider.IgnoreOpenMapAfterMiniGames.Contains(
						model.MiniGame.type),
					false,
					mapServiceAvailable,
					this._states);

				if (this.IsControllerAlive && mapServiceAvailable && this.ConfigProvider.CallChips)
				{
					// With no AverageBetKey, the full chips state is fetched. Otherwise only that
					// key's raw value is read, and AverageBet keeps its default when the key is
					// missing. Data must be a Dictionary<string, object> holding a boxed double,
					// or the casts throw InvalidCastException.
					if (string.IsNullOrEmpty(this.ConfigProvider.AverageBetKey))
					{
						chipsModel = await this.ChipsService.GetState(this.SkinId.ToString());
					}
					else
					{
						ChipsRawDataDto nativeChipsModel = await this.ChipsService.GetRawDataByNativeName(
							new[] { this.ConfigProvider.AverageBetKey },
							this.SkinId,
							true);

						chipsModel = new ChipsDtoModel();

						if (nativeChipsModel != null
							&& ((Dictionary<string, object>)nativeChipsModel.Data).ContainsKey(
								this.ConfigProvider.AverageBetKey))
						{
							chipsModel.AverageBet = (double)((Dictionary<string, object>)nativeChipsModel.Data)[
								this.ConfigProvider.AverageBetKey];
						}
					}
				}

				// A popup is created only in Selection mode, when there is no minigame, or when
				// the model is cached and the minigame type is listed in OpenMapBeforeMiniGames.
				if (mapServiceAvailable && this.IsShowTransitionBeforeMiniGame(model)
					&& model.MapMode == MapMode.Selection && this.IsControllerAlive)
				{
					this.Popup = await this.ResourceProvider.CreatePopup(this.StopToken);
				}
			}

			// With no popup, including when the controller stopped meanwhile, the default result
			// completes.
			if (this.Popup != null && this.IsControllerAlive)
			{
				result = await this.ShowMap(model, chipsModel);
			}

			this.Complete(result);
		}

		protected override void BeforeShowMapPopup()
		{
			base.BeforeShowMapPopup();

			// The payment controller shares this controller's view context and is removed again in
			// AfterShowMapPopup.
			if (this.Popup is IProgressMapPaymentPresenter)
			{
				this._paymentController = this.ControllerContext.CreateEx<MapPaymentController>(
						new MapPaymentController.Parameters(this.Popup as IProgressMapPaymentPresenter, this.SkinId))
					.WithContext(this.ViewContext)
					.Build();
				this.AddController(this._paymentController);
			}
		}

		protected override void AfterShowMapPopup()
		{
			base.AfterShowMapPopup();

			if (this._paymentController != null)
			{
				this.RemoveController(this._paymentController);
				this._paymentController = null;
			}
		}

		private void ExtractStates(MapModel model)
		{
			// Types with no matching item keep whatever level an earlier extraction stored.
			foreach (var state in this.ConfigProvider.PublishStates)
			{
				var item = model.All.FirstOrDefault(a => a.type == state);
				if (item != null)
				{
					this._states[state] = item.level;
				}
			}
		}

		private bool IsShowTransitionBeforeMiniGame(MapModel model)
		{
			return model.MiniGame == null
				   || (model.CachedDto != null
					   && this.ConfigProvider.OpenMapBeforeMiniGames.Contains(model.MiniGame.type));
		}

		private async Task<MapControllerResult> ShowMap(MapModel model, ChipsDtoModel chipsModel)
		{
			OperationResult<MapSelectionPopupResult> action = null;

			if (!this._suppressPopup)
			{
				action = await this.ShowPopup(model, chipsModel);
			}

			// Auto-select replaces any popup result that is not Transition, or supplies one when
			// the popup was skipped. The first Selectable item matching the configured group id
			// and type becomes a Progress choice; with no match, the result is None with group -1.
			if (this.ConfigProvider.AutoSelectConfig != null
				&& (action == null
					|| (action.Result.SelectionType != MapSelectionType.Transition
						|| action.Result.SelectionType == MapSelectionType.None)))
			{
				MapItemDto item = model.Selectable.FirstOrDefault(
					i => i.groupId == this.ConfigProvider.AutoSelectConfig.GroupId
						 && i.type == this.ConfigProvider.AutoSelectConfig.Type);

				action = new OperationResult<MapSelectionPopupResult>(
					item != null
						? new MapSelectionPopupResult(
							MapSelectionType.Progress,
							item.groupId,
							item.type)
						: new MapSelectionPopupResult(
							MapSelectionType.None,
							-1,
							null));
			}

			// A result that is not completed falls through to the last return: service available,
			// no minigame, no states.
			if (action != null && action.IsCompleted)
			{
				if (action.Result.SelectionType == MapSelectionType.Progress)
				{
					MapModel mapUpdatedModel = await this.MapService.SelectProgress(
						this.SkinId,
						action.Result.SelectedProgressGroupId,
						action.Result.SelectedProgressType);
					// An empty updated model reports the service as unavailable, which makes
					// MapRootController publish MapServiceUnavailable.
					if (mapUpdatedModel == MapModel.Empty)
					{
						return new MapControllerResult(null, false, false, false, null);
					}

					this.ExtractStates(mapUpdatedModel);
					this._states[Selection] = 1;

					return new MapControllerResult(
						mapUpdatedModel.MiniGame,
						mapUpdatedModel.MiniGame != null
						&& !this.ConfigProvider.IgnoreOpenMapAfterMiniGames.Contains(
							mapUpdatedModel.MiniGame.type),
						true,
						true,
						this._states);
				}

				// Action results keep the states gathered at load, so Selection stays 0.
				if (action.Result.SelectionType == MapSelectionType.Action)
				{
					MapModel mapRewardModel =
						await this.MapService.GetReward(this.SkinId, action.Result.SelectedActionType);
					if (mapRewardModel == MapModel.Empty)
					{
						return new MapControllerResult(null, false, false, false, null);
					}

					return new MapControllerResult(
						mapRewardModel.MiniGame,
						mapRewardModel.MiniGame != null
						&& !this.ConfigProvider.IgnoreOpenMapAfterMiniGames.Contains(
							mapRewardModel.MiniGame.type),
						false,
						true,
						this._states);
				}

				// Transition keeps the original model's minigame and sends null states, so
				// MapRootController publishes no ProgressState for it.
				if (action.Result.SelectionType == MapSelectionType.Transition)
				{
					return new MapControllerResult(
						model.MiniGame,
						model.MiniGame != null
						&& !this.ConfigProvider.IgnoreOpenMapAfterMiniGames.Contains(model.MiniGame.type),
						false,
						true,
						null);
				}

				// Any other selection type, such as None, is logged as bad server data and
				// reported as unavailable.
				Logger.Error(LogCategory.Api|LogCategory.Machine, "MapService returned incorrect data. Selection result can't be None");
				return new MapControllerResult(null, false, false, false, null);
			}

			return new MapControllerResult(null, false, false, true, null);
		}
	}
}
