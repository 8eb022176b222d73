/*
 * Shows queued clan status messages to the player one popup at a time and reacts to each outcome.
 * On start, and whenever the service reports a new message, ProcessCachedMessages drains the
 * service queue. Each known message gets a popup built from remotely loaded assets, is removed
 * from the queue, shown and confirmed through the service, and is then handled by raising
 * UserClanStatusChanged or refreshing clan statuses. The MessageReceived handler is detached while
 * the queue drains and is reattached afterward, but only while IsControllerAlive still holds.
 * Subclasses can change the queue source, the show condition and the approval step through virtual
 * members.
 */
#region

using System;
using System.Threading.Tasks;
using Core;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Lobby.Model;
using BRITEVEX.Clans.Arena.Messages.Interface;
using BRITEVEX.Clans.Arena.Messages.Model;
using BRITEVEX.Clans.Arena.Messages.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;
using Monosyne.Ext;

#endregion

namespace BRITEVEX.Clans.Arena.Messages.Controller
{
    public class ClanStatusMessagesController : UIControllerBase
    {
        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check.
        /// HandleProcessedMessage passes Joined, Left, RequestedToFind or RequestedToQuickJoin to
        /// it.
        /// </summary>
        public event Action<ClanControllerResult> UserClanStatusChanged = a => {};

        protected readonly IClanStatusMessagesService ClanStatusMessagesService;

        private readonly IRemoteAssetsHandler _assetsHandler;        
        private readonly IClansService _clansService;
        private readonly RenvatraAnalytics _analytics;

        /// <summary>
        /// Counts the messages handled by ProcessCachedMessages. It is kept on the instance, so the
        /// 32767 limit applies across all runs of the loop.
        /// </summary>
        private int _safeWhileCounter;

        private Logger Log => LogManager.Default.GetLogger("ClanStatusMessagesController");

        public ClanStatusMessagesController(UIFactory uiFactory, IOverlayFactory overlayFactory, IRemoteAssetsHandler assetsHandler,
            IClanStatusMessagesService clanStatusMessagesService, IClansService clansService, RenvatraAnalytics analytics) : base(uiFactory, overlayFactory)
        {
            _assetsHandler = assetsHandler;
            ClanStatusMessagesService = clanStatusMessagesService;            
            _clansService = clansService;
            _analytics = analytics;
        }

        protected override void OnInitialize() {}

        /// <summary>
        /// This is async void, so exceptions are caught here. The handler is attached only after
        /// cached messages are drained, and only if the controller is still alive.
        /// </summary>
        protected override async void OnStart()
        {
            try
            {
                await ProcessCachedMessages();
            }
            catch (Exception e)
            {
                Log.Error($"Processing clan status messages failed: {e}");
            }
            if (!IsControllerAlive) return;
            ResubscribeMessages();
        }

        /// <summary>
        /// Removing the handler before adding it keeps exactly one OnMessageReceived attached, even
        /// when this runs more than once.
        /// </summary>
        protected void ResubscribeMessages()
        {
            ClanStatusMessagesService.MessageReceived -= OnMessageReceived;
            ClanStatusMessagesService.MessageReceived += OnMessageReceived;
        }

        protected async Task ProcessCachedMessages()
        {
            // HasMessage is read again on each pass, so messages that arrive while a popup is open
            // are handled in the same run.
            while (HasMessage)
            {
                var message = GetMessage();
                // Unknown messages are dropped from the queue here. Without the removal the loop
                // would pick up the same first message again.
                if (message.ClanStatusMessageType == ClanStatusMessageType.Unknown)
                {
                    Log.Error("Skipping Clan Status Message with unknown type.");
                    ClanStatusMessagesService.RemoveMessage(message);
                    continue;
                }
                var popupResult = await PrepareAndShowClanStatusPopup(message);
                // The loop stops on Error instead of retrying. When the popup could not be
                // prepared, the message is still queued for a later run. Nothing from a stopped
                // controller also ends the loop.
                if (!IsControllerAlive || popupResult == ClanStatusPopupResult.Error)
                {
                    break;
                }
                await HandleProcessedMessage(message.ClanStatusMessageType, popupResult);
                if (!IsControllerAlive)
                {
                    break;
                }
                
                // The pre-increment stops the loop once the counter reaches 32767.
                if (++_safeWhileCounter >= short.MaxValue)
                {
                    Log.Error("While-loop achieves max value time.");
                    break;
                }
            }
        }

        /// <summary>
        /// Virtual queue source that reads the service queue by default. CanShowPopup relies on it
        /// as well.
        /// </summary>
        protected virtual bool HasMessage => ClanStatusMessagesService.HasAnyMessage;

        protected virtual ClanStatusMessageModel GetMessage()
        {
            return ClanStatusMessagesService.GetMessage();
        }

        /// <summary>
        /// Only approved messages produce an analytics event. It is reported as a join from the
        /// Arena into a private clan, using the message's clan id.
        /// </summary>
        private void SendAnalytics(ClanStatusMessageModel message)
        {
            if (message.ClanStatusMessageType == ClanStatusMessageType.Approved)
            {
                _analytics.LogEvent(ES.JoinToTheClanActionEvent(ClanJoiningAction.Joined.ToString(),
                    ClanLobbyOpeningSource.Arena.ToString(), message.ClanId, ClanType.Private.ToString()));
            }
        }

        /// <summary>
        /// Detaching first means further MessageReceived events during the drain do not start a
        /// second concurrent loop. Those messages are still picked up, because the loop checks
        /// HasMessage again.
        /// </summary>
        protected async void OnMessageReceived()
        {
            ClanStatusMessagesService.MessageReceived -= OnMessageReceived;
            try
            {
                await ProcessCachedMessages();
            }
            catch (Exception e)
            {
                Log.Error($"Processing clan status messages failed: {e}");
            }
            if (!IsControllerAlive) return;
            ResubscribeMessages();
        }

        private async Task HandleProcessedMessage(ClanStatusMessageType messageType, ClanStatusPopupResult popupResult)
        {
            // Approved raises Joined before awaiting the lobby hook. Rejected only refreshes
            // statuses. Kicked raises its result first and then refreshes. Any other type does
            // nothing.
            switch (messageType)
            {
                case ClanStatusMessageType.Approved:
                    UserClanStatusChanged(ClanControllerResult.Joined);
                    await ApprovedStatusChangedInLobby();
                    break;
                case ClanStatusMessageType.Rejected:
                    await _clansService.RefreshUserClanStatuses();
                    break;
                case ClanStatusMessageType.Kicked:
                    // Kicked maps the popup choice: RequestedToFind and RequestedToQuickJoin pass
                    // through, and any other result, such as Nothing, becomes Left.
                    var result = ClanControllerResult.Left;
                    if (popupResult == ClanStatusPopupResult.RequestedToFind)
                    {
                        result = ClanControllerResult.RequestedToFind;
                    }
                    else if (popupResult == ClanStatusPopupResult.RequestedToQuickJoin)
                    {
                        result = ClanControllerResult.RequestedToQuickJoin;
                    }
                    UserClanStatusChanged(result);
                    await _clansService.RefreshUserClanStatuses();
                    break;
            }
        }

        /// <summary>
        /// Hook that runs after an approval has been announced through UserClanStatusChanged. The
        /// base version does nothing.
        /// </summary>
        protected virtual Task ApprovedStatusChangedInLobby()
        {
            return Task.CompletedTask;
        }

        private async Task<ClanStatusPopupResult> PrepareAndShowClanStatusPopup(ClanStatusMessageModel message)
        {
            // The using block disposes the popup on every return path. A null popup is allowed by
            // using and is rejected below.
            using (var popup = await PrepareStatusPopup(message))
            {
                if (!IsControllerAlive)
                {
                    return ClanStatusPopupResult.Nothing;
                }

                // This is checked before removal, so a failed preparation leaves the message
                // queued.
                if (popup == null || !CanShowPopup)
                {
                    Log.Warn("Preparing status popup error: popup == null || !CanShowPopup");
                    return ClanStatusPopupResult.Error;
                }

                // From here the message counts as taken. It is removed and reported to analytics
                // before the popup is shown, and it is not put back if showing fails later.
                ClanStatusMessagesService.RemoveMessage(message);

                SendAnalytics(message);

                // Compared by reference with the shared Empty instance.
                if (message == ClanStatusMessageModel.Empty)
                {
                    Log.Warn("ClanStatusMessageModel is empty.");
                    return ClanStatusPopupResult.Error;
                }

                // Kicked popups use the default showing behaviour, and all other types use the
                // invisible one.
                var whSh = message.ClanStatusMessageType == ClanStatusMessageType.Kicked
                    ? ViewContext.ShowingBehaviors<AbstractNode>.DefaultShowingBehavior()
                    : ViewContext.ShowingBehaviors<AbstractNode>.InvisibleShowingBehavior();

                var popupResult = await ViewContext.Show(popup, StopToken, whSh);
                if (!IsControllerAlive)
                {
                    return ClanStatusPopupResult.Nothing;
                }

                // Confirmation is requested only after the popup has finished and the controller
                // is still alive. The task returned by the service is not awaited here.
                OnMessageWasShown(message.UniqueId);

                // A completed show yields the player's choice. Any other outcome is reported as
                // Error.
                if (popupResult.IsCompleted)
                {
                    return popupResult.Result;
                }
                Log.Warn("Clan status popup showing error.");
                return ClanStatusPopupResult.Error;
            }
        }

        private void OnMessageWasShown(string uniqueId)
        {
            ClanStatusMessagesService.ConfirmMessage(uniqueId);
        }

        /// <summary>
        /// By default a popup may be shown only while the queue still holds a message.
        /// </summary>
        protected virtual bool CanShowPopup => HasMessage;

        private async Task<PopupV3<ClanStatusPopupResult>> PrepareStatusPopup(ClanStatusMessageModel message)
        {
            // ProcessCachedMessages drops Unknown messages before this point, so this null return
            // is a second check.
            if (message.ClanStatusMessageType == ClanStatusMessageType.Unknown)
            {
                Log.Error(
                    "Can not create Clan Status Message popup, because first message type == unknown");
                return null;
            }

            // Kicked popups are returned as created, without message data or button text.
            if (message.ClanStatusMessageType == ClanStatusMessageType.Kicked)
            {
                return await CreateClanStatusPopup<ClanKickedOutPopup>();
            }

            var popup = await CreateClanStatusPopup<ClanStatusMessagePopup>();
            if (!IsControllerAlive || popup == null)
            {
                popup?.Dispose();
                return null;
            }

            // Approved gets the go-to-clan label, and every other type gets the OK label. Both
            // labels are read from the popup's own text nodes.
            var btnText = message.ClanStatusMessageType == ClanStatusMessageType.Approved ? popup.BtnTxtGoToClanText : popup.BtnTxtOKText;
            return popup.WithData(message).SetButtonText(btnText);
        }

        /// <summary>
        /// Returns null when the shared popup assets fail to load, or when the controller stops
        /// during the load. Otherwise it creates and initialises T with StopToken.
        /// </summary>
        private async Task<T> CreateClanStatusPopup<T>() where T : PopupV3<ClanStatusPopupResult>
        {
            var assetsLoaded =
                await _assetsHandler.RequestAndWait("clan_status_message_popup", StopToken, ViewContext, OverlayFactory);
            if (!assetsLoaded)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "ClanStatusMessagePopup assets weren't loaded.");
                return null;
            }

            if (!IsControllerAlive)
            {
                return null;
            }

            return await UIFactory.CreateAndInitializeAsync<T>(StopToken);
        }

        /// <summary>
        /// Only detaches from the service. Queued messages stay in the service.
        /// </summary>
        protected override void OnStop()
        {
            UnsubscribeFromMessages();
        }

        protected void UnsubscribeFromMessages()
        {
            ClanStatusMessagesService.MessageReceived -= OnMessageReceived;
        }

        #region Dispose

        protected override void OnDispose()
        {

        }

        #endregion
    }
}
