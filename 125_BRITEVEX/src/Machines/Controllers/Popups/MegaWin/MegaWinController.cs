/*
 * Downloads the win popup assets, shows a big or mega win popup with the amount won, then runs the
 * post-win command and completes. The creator sets Amount, GameId, WinType and optionally
 * PopupFactory before start, and OnInitialize substitutes the default factory when none is set.
 * ShowPopup publishes a win notification and builds the popup on a background thread while the
 * view is locked under a loading overlay. It then shows the popup and publishes a shown event.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Core;
using Core.Utils;
// using Core.EventBus.Services.Infra; (a namespace the program does not hold; nothing of it is used here)
using EventBus;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.Machines.Constants;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.UI.Popups.MegaWin;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Shared.RateUs;
using Monosyne;
using EventBus.Extensions.Infra;

namespace BRITEVEX.Machines.Controllers.Popups.MegaWin
{
	public class MegaWinController : UIControllerWithResultBase, ICommandFactoryAware
	{
		/// <summary>
		/// These strings are sent as the WinType in the win notification; BigWinAndDust also
		/// reports BigWin.
		/// </summary>
		private const string BigWin = "BigWin";
		private const string MegaWin = "MegaWin";

		private readonly ICommandFactory _commandFactory;
		private readonly IRemoteAssetsHandler _assetsHandler;
		private readonly IOverlayFactory _loadingOverlayFactory;
		private readonly RateUsStoreIntervalRequester _storeReviewRequester;
		private readonly IEventBusService _eventBusService;

		public double Amount;
		public int GameId;
		public WinType WinType;
		public IMegaWinPopupFactory PopupFactory;

		public MegaWinController(UIFactory uiFactory, IOverlayFactory overlayFactory, IRemoteAssetsHandler assetsHandler, ICommandFactory commandFactory, InvisibleOverlayFactory loadingOverlayFactory, Autofac.ILifetimeScope scope, RateUsStoreIntervalRequester storeReviewRequester, ServiceComponentsHolder serviceComponentsHolder)
			: base(uiFactory, overlayFactory)
		{
			_commandFactory = commandFactory;
			_assetsHandler = assetsHandler;
			_loadingOverlayFactory = loadingOverlayFactory;
			_storeReviewRequester = storeReviewRequester;
			Scope = scope;
			_eventBusService = serviceComponentsHolder.EventBusService;	
		}

		public override bool HasFastInitialization
		{
			get
			{
				return true;
			}
		}

		protected override void OnInitialize()
		{
			PopupFactory = PopupFactory ?? new DefaultMegaWinPopupFactory(UIFactory);
		}

		protected override async void OnStart()
		{
			// WinType.None skips everything, including the review request and the post-win
			// command, and completes at once.
			if (WinType != WinType.None)
			{
				var loaded = await _assetsHandler.RequestAndWait("mega_win_popup", StopToken, ViewContext, _loadingOverlayFactory);

				// If the controller stops during the download, OnStart ends here without calling
				// Complete.
				if (!IsControllerAlive)
				{
					return;
				}

				//in case when player close the app while popup asset was loading
				if (loaded)
				{
					await ShowPopup(WinType, Amount);
				}

				if (IsControllerAlive)
				{
					// This runs whether or not the asset loaded, so a failed download still
					// triggers the review and post-win steps.
					TryStoreReviewRequest(WinType);
					//for jackpots win in slot machines
					if (Scope != null)
					{
						await Scope.Resolve<IHandlePostMegaWinPopupsCommand>().Execute(this, GameId);
					}
					else //for jackpots history tab
					{
						await CommandFactory.Get<IHandlePostMegaWinPopupsCommand>().Execute(this, GameId);
					}
				}
			}

			Complete(Unit.Nothing);
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
		}

		public ICommandFactory CommandFactory
		{
			get
			{
				return _commandFactory;
			}
		}

		private async Task ShowPopup(WinType type, double amount)
		{
			Func<MegaWinPopupBase> createPopupFunc;
			string path;

			// For example, BigWinAndDust picks the factory's dust method with notification type
			// BigWin. Any type outside these three cases returns before a notification is sent.
			switch (type)
			{
				case WinType.BigWin:
					createPopupFunc = PopupFactory.CreateBigWinPopup;
					path = BigWin;
					break;
				case WinType.BigWinAndDust:
					createPopupFunc = PopupFactory.CreateBigWinWithDustPopup;
					path = BigWin;
					break;
				case WinType.MegaWin:
					createPopupFunc = PopupFactory.CreateMegaWinPopup;
					path = MegaWin;
					break;
				default:
					return;
			}

			// This is published before the popup is built, so it is sent even if creation later
			// fails or is cancelled.
			SendBigMegaWinNotification(path);
			// Wraps the factory call so the amount is set on the new popup; a null popup passes
			// through and is not shown.
			Func<PopupV3<Unit>> createPopupWithAmountFunc = () =>
			{
				var popup = createPopupFunc();
				if (popup == null)
				{
					return null;
				}

				popup.Amount = amount;
				return popup;
			};

			if (!IsControllerAlive)
			{
				return;
			}

			OperationResult<PopupV3<Unit>> popupOperationResult;

			// The view lock and loading overlay cover only the background creation; both are
			// released before the popup is shown.
			using(var lockedContext = await ViewContext.Lock())
			using (_loadingOverlayFactory.Show(lockedContext))
			{
				popupOperationResult = await AsyncOps.TryOnBackgroundThread(createPopupWithAmountFunc, StopToken);
				//quit the using block, because we need to keep lockedContext while awaiting for 3 sec
			}

			// The popup is shown only when the background operation completed and produced a
			// popup; otherwise the display is skipped.
			if (popupOperationResult.IsCompleted && popupOperationResult.Result != null)
			{
				await this.CreateAndShowPopup(_loadingOverlayFactory, () => popupOperationResult.Result, stopToken: StopToken);
			}

			if (!IsControllerAlive)
			{
				return;
			}

			// This is published whenever the controller is still alive at this point, including
			// when no popup was displayed.
			_eventBusService.PublishSimple("BRITEVEX.Machines", "BigMegaWinPopupShown");
		}

		private void SendBigMegaWinNotification(string type)
		{
			_eventBusService.SerializeAndPublish("BRITEVEX.Machines", "UserGotBigMegaWin", new UserGotBigMegaWinDto{ WinType = type });
		}

		private void TryStoreReviewRequest(WinType type)
		{
			// Only a mega win requests a store review; BigWin and BigWinAndDust do not.
			if (type == WinType.MegaWin)
			{
				_storeReviewRequester.RequestReview();
			}
		}
	}
}
