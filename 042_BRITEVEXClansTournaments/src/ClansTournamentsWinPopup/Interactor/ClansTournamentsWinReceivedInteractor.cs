/*
 * Turns incoming tournament-win notifications into ready-to-show popup view models and queues them
 * in message storage. The constructor subscribes to the notification service. For each message,
 * OnMessageReceived loads popup assets, clan info and reward images concurrently, builds a view
 * model only if all three succeed, stores it and raises NewMessageReady. Each message's
 * TaskCompletionSource resolves true when a consumer dequeues it, and false when loading fails,
 * cancellation was requested, or the message is still queued at Dispose. One cancellation source,
 * cancelled in Dispose, reaches every load.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Command;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Service;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Storage;
using BRITEVEX.ClansTournaments.Common.Model;
using BRITEVEX.ClansTournaments.WinPopupShared.Interactor;
using BRITEVEX.ClansTournaments.WinPopupShared.Loading;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Interactor
{
	public class ClansTournamentsWinReceivedInteractor : IClansTournamentsWinReceivedInteractor, IDisposable
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansTournamentsWinReceivedInteractor));
		
		private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
		
		private readonly IClansTournamentsWinNotificationsService _clansTournamentsWinNotificationsService;
		private readonly IClansTournamentsWinAssetsLoadingInteractor _assetsLoadingInteractor;
		private readonly IClansTournamentsWinMessageStorage _messageStorage;
		private readonly IGetTournamentsWinClanInfoCommand _tournamentsWinClanInfoCommand;
		private readonly IClansWinPopupLoadImagesInteractor _winImageLoadInteractor;
		private readonly CancellationToken _stopToken;

		public event Action NewMessageReady = delegate { };
		
		public bool HasNewMessages => _messageStorage.HasMessages;

		public ClansTournamentsWinReceivedInteractor(IClansTournamentsWinNotificationsService clansTournamentsWinNotificationsService, 
		                                             IClansTournamentsWinAssetsLoadingInteractor assetsLoadingInteractor,
		                                             IClansTournamentsWinMessageStorage messageStorage,
		                                             IGetTournamentsWinClanInfoCommand tournamentsWinClanInfoCommand,
		                                             IClansWinPopupLoadImagesInteractor winImageLoadInteractor)
		{
			_clansTournamentsWinNotificationsService = clansTournamentsWinNotificationsService;
			_assetsLoadingInteractor = assetsLoadingInteractor;
			_messageStorage = messageStorage;
			_tournamentsWinClanInfoCommand = tournamentsWinClanInfoCommand;
			_winImageLoadInteractor = winImageLoadInteractor;
			_stopToken = _cancellationTokenSource.Token;
			
			Subscribe();
		}

		public IClansTournamentsWinMessageViewModel DequeueMessages()
		{
			var messageModel = _messageStorage.GetAndRemoveMessage();
			// Dequeuing counts as delivery: the handle is resolved true here, before any popup is
			// shown. When storage is empty, null is returned as is.
			messageModel?.Handle.TrySetResult(true);
			
			return messageModel;
		}

		/// <summary>
		/// This runs as an event handler, so the sender does not await it and learns the outcome
		/// only through MessageHandle.
		/// </summary>
		private async void OnMessageReceived(ClansTournamentsWinMessageModel messageModel)
		{
			Log.Info($"Getting assets and reward image, message = {messageModel.MessageId}");
			var loadWinAssetsTask = _assetsLoadingInteractor.LoadClansTournamentsWinAssets(_stopToken);
			var clanInfoTask = _tournamentsWinClanInfoCommand.Execute(messageModel.ClanId, _stopToken);
			var imagesTask = _winImageLoadInteractor.LoadImages(messageModel.AssetId, messageModel.BundleId, _stopToken);
			// All three loads run in parallel; a fault in any of them surfaces from this await
			// and resolves the handle with false.
			try
			{
				await Task.WhenAll(loadWinAssetsTask, imagesTask, clanInfoTask);
			}
			catch (Exception e)
			{
				Log.Error($"MessageViewModel can not be created, loading failed: {e.Message}");
				messageModel.MessageHandle.TrySetResult(false);
				return;
			}
			Log.Info($"Assets, reward images, clanInfo,  is loaded, message = {messageModel.MessageId}");
			// Dispose may cancel while the loads are awaited. Checking here keeps a view model
			// from being queued after storage was drained.
			if (_stopToken.IsCancellationRequested)
			{
				Log.Warn($"MessageViewModel can not be created, {nameof(_stopToken)}.{nameof(_stopToken.IsCancellationRequested)}");
				messageModel.MessageHandle.TrySetResult(false);
				return;
			}
			// Empty is compared by reference, matching the instance the clan info command returns
			// on every failure path. A null result is treated the same way.
			if (!loadWinAssetsTask.Result || clanInfoTask.Result is null || ReferenceEquals(clanInfoTask.Result, TournamentParticipantClanInfoModel.Empty) || !imagesTask.Result)
			{
				Log.Error("MessageViewModel can not be created, resources, images or clanInfo error");
				messageModel.MessageHandle.TrySetResult(false);
				return;
			}
			// GetCustomImage and GetDefaultImage are read once here, after LoadImages finished.
			// The handle passed on is the same MessageHandle, so DequeueMessages and Dispose
			// resolve the sender's task.
			var message = new ClansTournamentsWinMessageViewModel(messageModel.ClansGroupId, 
			                                                      messageModel.Rank, 
			                                                      messageModel.CoinsAmount,
			                                                      _winImageLoadInteractor.GetCustomImage,
			                                                      _winImageLoadInteractor.GetDefaultImage,
			                                                      messageModel.RewardId,
			                                                      clanInfoTask.Result,
			                                                      messageModel.MessageHandle);
			_messageStorage.AddMessage(message);
			NewMessageReady();
		}

		private void Subscribe()
		{
			_clansTournamentsWinNotificationsService.MessageReceived += OnMessageReceived;
			_clansTournamentsWinNotificationsService.Subscribe();
		}

		private void Unsubscribe()
		{
			_clansTournamentsWinNotificationsService.MessageReceived -= OnMessageReceived;
			_clansTournamentsWinNotificationsService.Unsubscribe();
		}

		public void Dispose()
		{
			Unsubscribe();

			// No consumer will see queued messages after this, so each one is resolved false.
			// Unsubscribing first stops the notification service from delivering new ones to this
			// handler.
			while (_messageStorage.HasMessages)
			{
				var msg = _messageStorage.GetAndRemoveMessage();
				msg?.Handle.TrySetResult(false);
			}
			
			// Cancelling last lets in-flight OnMessageReceived calls resolve their handles false,
			// through either the cancellation check or the catch block.
			_cancellationTokenSource.Cancel();
		}
	}
}
