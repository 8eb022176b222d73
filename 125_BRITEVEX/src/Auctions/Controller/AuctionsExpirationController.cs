/*
 * Watches for the auctions event to expire and closes the feature when it does. The expiration
 * monitor is armed from the info model on start, on each InfoModelUpdated, and on game resume
 * after a fresh GetInfo. When the monitor fires, the controller detaches its handlers and waits
 * for collect and recovery flows. It then shows a "time is up" popup unless IsInLobby is set,
 * marks the service expired and re-attaches the handlers.
 */
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Time;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Auctions.Controller.Popup;
using BRITEVEX.Auctions.Service;
using BRITEVEX.Auctions.View.Popup;
using BRITEVEX.Auctions.View.Sync;
using Unit = Monosyne.Unit;

namespace BRITEVEX.Auctions.Controller
{
	public class AuctionsExpirationController  : ControllerBase
	{
		private readonly Monosyne.Game _game;
		private readonly Service.IAuctionsService _auctionsService;
		private readonly IControllerRunner _controllerRunner;
		private readonly IExpirationMonitor _expirationMonitor;
		private readonly IAuctionsSyncContextProvider _syncContextProvider;

		public AuctionsExpirationController(Monosyne.Game game, Service.IAuctionsService auctionsService, IControllerRunner controllerRunner, IExpirationMonitor expirationMonitor, IAuctionsSyncContextProvider syncContextProvider)
		{
			_game = game;
			_auctionsService = auctionsService;
			_controllerRunner = controllerRunner;
			_expirationMonitor = expirationMonitor;
			_syncContextProvider = syncContextProvider;
		}

		/// <summary>
		/// Set from outside; when true, expiration closes the feature without showing the popup.
		/// </summary>
		public bool IsInLobby { get; set;}

		protected override void OnInitialize()
		{
			SubscribeForExpiration();
			_auctionsService.InfoModelUpdated += SetExpiration;
		}

		private void SubscribeForExpiration()
		{
			// Removing the handlers first stops a repeated call from attaching them twice.
			UnsubscribeFromExpiration();
			_game.Resumed += OnGameResumed;
			_expirationMonitor.Expired += OnAuctionsExpired;
		}

		private void UnsubscribeFromExpiration()
		{
			_game.Resumed -= OnGameResumed;
			_expirationMonitor.Expired -= OnAuctionsExpired;
		}

		private void OnGameResumed()
		{
			_auctionsService.GetInfo(StopToken).Then(CheckExpiration, StopToken);
		}

		private void CheckExpiration(Api.Model.AuctionsInfoModel model)
		{
			// Only a valid model whose status is not Expired arms the monitor with its expiration
			// time; any other model resets the monitor.
			if(model.IsValid && model.Status != Api.Dto.AuctionsStatus.Expired)
			{
				_expirationMonitor.SetTime(model.Expiration);
				return;
			}
			_expirationMonitor.Reset();
		}

		protected override void OnStart()
		{
			GetCurrentInfo().Then(CheckExpiration, StopToken);
		}

		private Task<Api.Model.AuctionsInfoModel> GetCurrentInfo()
		{
			var status = _auctionsService.InfoModel.Status;
			// A cached Expired status triggers RefreshInfo instead of GetInfo.
			if(status == Api.Dto.AuctionsStatus.Expired)
				return _auctionsService.RefreshInfo();
			
			return _auctionsService.GetInfo(StopToken);
		}

		private void SetExpiration()
		{
			CheckExpiration(_auctionsService.InfoModel);
		}

		private void OnAuctionsExpired()
		{
			// Detaching here means a resume or a second expiry cannot start another close-out
			// while this one runs; CloseFeature re-attaches the handlers.
			UnsubscribeFromExpiration();
			WaitAuctionActivities().Then(ShowTimeIsUpPopupIfNeeded, StopToken).Then(CloseFeature, StopToken);
		}

		private Task<Unit> WaitAuctionActivities()
		{
			// Both waits start at once, so the two flows are awaited concurrently. The returned
			// task completes once the collect wait and then the recovery wait have finished.
			var offerSyncTask = _syncContextProvider.Wait(AuctionsSyncType.CollectFlow, StopToken);
			var recoverySyncTask = _syncContextProvider.Wait(AuctionsSyncType.RecoveryFlow, StopToken);
			return offerSyncTask.Then(() => recoverySyncTask, StopToken);
		}

		private Task<AuctionsPopupResult> ShowTimeIsUpPopupIfNeeded()
		{
			if(IsInLobby)
				return Task.FromResult(AuctionsPopupResult.Proceed);
			
			return _controllerRunner.Run<AuctionsGenericPopupController, AuctionsPopupResult>(this, c => c.AsTimeIsUp(), null, null);
		}

		private void CloseFeature()
		{
			_auctionsService.SetExpired();
			SubscribeForExpiration();
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
			_auctionsService.InfoModelUpdated -= SetExpiration;
			UnsubscribeFromExpiration();
		}
	}
}
