/*
 * Root controller that starts casino bonus games in response to event bus messages. OnInitialize
 * subscribes to gift collection, component create/dispose, recovery, open-by-guid and slot
 * disposal events, and OnDispose releases them. Each game path first removes existing child
 * controllers through ClearOldGames. PlayCasinoBonus then builds a CasinoBonusBLController in a
 * child view context and hands it an action that opens the game. Recovery waits on a flag: a
 * recovery event sets _hasCasinoBonus, and TryRecoveryCasinoBonus starts the game once the view
 * context allows it. TryRecoveryCasinoBonus is also hooked to context changes between OnStart and
 * OnStop. When an async handler fails, it shows a connection-lost popup, and closing that popup
 * publishes BackToLobby.
 */
namespace BRITEVEX.CasinoBonusBL.Controller
{
	using BRITEVEX.EventBusExtensions.Params;
	using SF.Common.View;
	using SF.Common.Controllers.Infra;
	using EventBus;
	using BRITEVEX.Recovery.Api.EventBusParams;
	using Autofac;
	using BRITEVEX.CasinoBonusBL.EventBusDto;
	using BRITEVEX.EventBusExtensions.Dto;
	using System.Threading.Tasks;
	using System;
	using System.Linq;
	using SF.Common.View.Communication;
	using AutofacExtensions.Factories;
	using System.Collections.Generic;
	using Monosyne.Ext;
	using Linq.Extras;
	using CommonViews.Popups;
	using Monosyne.Scene.V3;
	using Monosyne.Scene.EventBusInterface.EventBusMessageParameter;
	using SF.Common.GameState;
	using SF.Common.UI.ViewContext;
	using BRITEVEX.AutofacExtensions.Controllers;
	using Core;
	using Monosyne;
	using EventBus.Extensions;
	
	public class CasinoBonusBLRootController : UIControllerWithResultBase<bool>
	{
		/// <summary>
		/// Resource id passed with every game started from this controller.
		/// </summary>
		const int _defaultResourceId = 461;
		/// <summary>
		/// Game id used for recovered and SKU-granted games; open-by-guid takes the owner from its
		/// message instead.
		/// </summary>
		const string _defaultGameId = "roulette-gcp";
		/// <summary>
		/// Name searched for in the recovery event's list of recoverable types.
		/// </summary>
		private const string FeatureName = "Roulette";
		/// <summary>
		/// Set when recovery reports this feature, and cleared by TryRecoveryCasinoBonus just
		/// before it recovers.
		/// </summary>
		private bool _hasCasinoBonus = false;
		
		private CasinoBonusBLController _casinoBonusBLController;
		
		private readonly IControllerFactory _controllerFactory;
		private readonly IObservableViewContext _observableViewContext;
		private readonly IEventBusService _eventBusService;
		/// <summary>
		/// Subscription handles kept so OnDispose can release them all together.
		/// </summary>
		private readonly List<IDisposable> Subscriptions = new List<IDisposable>();
		
		private readonly IOverlayFactory _overlayFactory;
		
		public CasinoBonusBLRootController(UIFactory uiFactory, IControllerFactory controllerFactory, IEventBusService eventBusService, IObservableViewContext observableViewContext, IOverlayFactory overlayFactory)
			: base(uiFactory, overlayFactory)
		{
			_controllerFactory = controllerFactory;
			_eventBusService = eventBusService;
			_observableViewContext = observableViewContext;
			_overlayFactory = overlayFactory;
		}
		
		protected override void OnInitialize()
		{
			Subscriptions.Add(_eventBusService.Subscribe<BonusCollectedItemParams[]>("BRITEVEX.Arena:GiftUserBonuses", "UserBonusCollected", OnCasinoBonusOpenSkuBonus));
			Subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines.Slots.CasinoBonus.BonusComponent", "InitializeCasinoBonusBLController",
				() => InitializeCasinoBonusBLController()));
			Subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines.Slots.CasinoBonus.BonusComponent", "DisposeCasinoBonusBLController",
				() => DisposeCasinoBonusBLController()));
			Subscriptions.Add(_eventBusService.Subscribe<RecoverableTypesParams>("BRITEVEX.Recovery", "PublishRecoverableTypes", OnRecoveryCasinoBonus));
			Subscriptions.Add(_eventBusService.Subscribe<OpenSicBoParams>("BRITEVEX.SicBoBonus", "OpenSicBoByGuid", OnCasinoBonusOpenByGuid));
			Subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", OnSlotDisposed));
		}
		
		/// <summary>
		/// Removes only the controller built by InitializeCasinoBonusBLController; games started
		/// through PlayCasinoBonus stay until the next ClearOldGames.
		/// </summary>
		private void OnSlotDisposed()
		{
			if (_casinoBonusBLController != null)
			{
				RemoveController(_casinoBonusBLController);
			}

			_casinoBonusBLController = null;
		}
		private void InitializeCasinoBonusBLController()
		{
			// Child controllers left over from earlier games are removed before the new one is
			// added.
			ClearOldGames();
			// Built with this controller's own ViewContext, whereas PlayCasinoBonus uses a child
			// of the observable context.
			_casinoBonusBLController = _controllerFactory.CreateEx<CasinoBonusBLController>().WithContext(ViewContext).Build();
			AddController(_casinoBonusBLController);
		}

		private void DisposeCasinoBonusBLController()
		{
			if (_casinoBonusBLController != null)
			{
				RemoveController(_casinoBonusBLController);
			}

			_casinoBonusBLController = null;
		}

		private async void OnRecoveryCasinoBonus(RecoverableTypesParams data)
		{
			try
			{
				// IndexOf returns -1 when the name is absent, so recoveries for other features are
				// ignored.
				if (data.RecoverableTypes.IndexOf(FeatureName) != -1)
				{
					_hasCasinoBonus = true;
					// Recovery may start right away if the view context already allows it;
					// otherwise the ViewContextChanged handler retries later.
					TryRecoveryCasinoBonus();
				}
			}
			catch (Exception ex)
			{
				_ = ex;
				await ShowInternetErrorPopup();
			}
		}

		private async Task RecoveryCasinoBonus()
		{
			try
			{
				ClearOldGames();
				// A recovered game opens with the default game id and resource id.
				await PlayCasinoBonus(cf =>
				{
					cf.OnOpenCasinoBonus(CasinoBonusGameParams.Create(_defaultGameId, _defaultResourceId));
				});

				if (!IsControllerAlive)
				{
					return;
				}
			}
			catch (Exception ex)
			{
				_ = ex;
				await ShowInternetErrorPopup();
			}
		}

		private async void OnCasinoBonusOpenSkuBonus(BonusCollectedItemParams[] userBonusSkuUnits)
		{
			try
			{
				await CasinoBonusOpenSkuBonus(userBonusSkuUnits);
			}
			catch (Exception ex)
			{
				_ = ex;
				await ShowInternetErrorPopup();
			}
		}

		private async void OnCasinoBonusOpenByGuid(OpenSicBoParams openCasinoBonusParams)
		{
			try
			{
				ClearOldGames();
				
				await PlayCasinoBonus(cf =>
				{
					cf.OnCasinoBonusOpenBonusByGuid(new InitBonusGameDto(CasinoBonusGameParams.Create(openCasinoBonusParams.GameOwner, _defaultResourceId), openCasinoBonusParams.GameGuid));
				});
				
				// The caller's completion source is signalled even if this controller was
				// disposed while the game ran.
				openCasinoBonusParams.CompletionSource.TrySetResult();
			}
			catch (Exception ex)
			{
				_ = ex;
				await ShowInternetErrorPopup();
			}
		}

		private async Task CasinoBonusOpenSkuBonus(BonusCollectedItemParams[] userBonusSkuUnits)
		{
			ClearOldGames();
			// Only units whose SkuId equals 190 are played, and each unit's Result becomes the
			// game guid. Where is lazy, so the filter runs as the loop advances.
			var casinoBonuses = userBonusSkuUnits.Where(sku => sku.SkuId == 190);

			foreach (var casinoBonus in casinoBonuses)
			{
				// The check runs before and after each game, so disposal partway through skips the
				// remaining units. Games run one after another because each one is awaited.
				if (!IsControllerAlive)
				{
					return;
				}
				
				await PlayCasinoBonus(cf =>
				{
					cf.OnCasinoBonusOpenBonusByGuid(new InitBonusGameDto(CasinoBonusGameParams.Create(_defaultGameId, _defaultResourceId), casinoBonus.Result));
				});

				if (!IsControllerAlive)
				{
					return;
				}
			}
		}

		private void ClearOldGames()
		{
			// Copied to an array so that removing controllers cannot change the sequence being
			// iterated.
			var childControllers = _childControllers.ToArray();
			foreach (var controller in childControllers)
			{
				RemoveController(controller);
			}

			// Dropping the reference keeps OnSlotDisposed and DisposeCasinoBonusBLController from
			// removing it a second time.
			if (_casinoBonusBLController != null)
			{
				_casinoBonusBLController = null;
			}
		}
		
		private Task PlayCasinoBonus(Action<CasinoBonusBLController> action)
		{
			// The event is published before the controller is created, so listeners hear about
			// each game before its controller starts.
			_eventBusService.PublishSimple("BRITEVEX.CasinoBonusBL", "CreateRouletteViewController");
			// Callers await the returned task to run games one at a time; the action tells the new
			// controller which game to open.
			return this.CreateAndAddController<CasinoBonusBLController, bool>(_controllerFactory, _overlayFactory, action, null, _observableViewContext.ViewContext.CreateChild());
		}

		protected override void OnStart()
		{
			// Paired with the unsubscribe in OnStop, so context changes retry recovery only while
			// the controller is started.
			_observableViewContext.ViewContextChanged += TryRecoveryCasinoBonus;
		}

		private async void TryRecoveryCasinoBonus()
		{
			// All three must hold: the state is not MachineByScroll, the context can show, and a
			// recovery is pending.
			if (_observableViewContext.ViewContextApplicationState != ApplicationState.MachineByScroll && _observableViewContext.CanViewContextShow && _hasCasinoBonus)
			{
				// The flag is cleared before the recovery starts, so a later context
				// change does not start it again.
				_hasCasinoBonus = false;
				await RecoveryCasinoBonus();
			}
		}

		protected override void OnStop()
		{
			_observableViewContext.ViewContextChanged -= TryRecoveryCasinoBonus;
		}

		protected override void OnDispose()
		{
			// Disposing then clearing leaves the list empty, so a second OnDispose has nothing
			// left to release.
			Subscriptions.DisposeAll();
			Subscriptions.Clear();
		}

		private Task ShowInternetErrorPopup()
		{
			var popup = UIFactory.CreateAndInitialize<ConnectionLostPopup>().SetLocalConnectionErrorText();
			// Declared as null first so the lambda can refer to itself and unsubscribe on the
			// first Closed call; closing therefore navigates to the lobby only once.
			Action<OperationResult<Unit>> navigateToLobbyDelegate = null;
			navigateToLobbyDelegate = _ =>
			{
				popup.Closed -= navigateToLobbyDelegate;
				NavigateToLobby();
			};
			popup.Closed += navigateToLobbyDelegate;
			// The returned task comes from showing the popup; the lobby navigation happens in the
			// Closed handler, not here.
			return this.CreateAndShowPopup<Unit, AbstractNode>(() => popup);
		}

		private void NavigateToLobby()
		{
			_eventBusService.PublishSimple("BRITEVEX.CasinoBonusBL", "BackToLobby");
		}
	}
}
