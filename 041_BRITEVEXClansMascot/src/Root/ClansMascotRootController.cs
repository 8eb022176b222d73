/*
 * Connects the mascot feature to the event bus and the item messaging service while the controller
 * runs. OnStart registers two request handlers and two data subscriptions and attaches to
 * MessageReceived. OnStop disposes the subscriptions and detaches, so a stop followed by a start
 * rebuilds them. Incoming item and XP messages are forwarded to their commands with the
 * controller's stop token. Error popup requests are shown only when the named view context exists
 * and is alive.
 */
using System;
using EventBus;
using EventBus.Request.Subscribe;
using EventBus.Serializable;
using JetBrains.Annotations;
using Messaging;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using BRITEVEX.ClansMascot.Command;
using BRITEVEX.ClansMascot.Common.Command;
using BRITEVEX.ClansMascot.Contracts;
using BRITEVEX.ClansMascot.PrepareItemReceived.Command;
using BRITEVEX.ClansMascot.PrepareItemReceived.Model;
using BRITEVEX.ClansMascot.PrepareItemReceived.Service;
using BRITEVEX.ClansMascot.ShowXPReceived.Command;
using XLog;
// ReSharper disable CheckNamespace

namespace BRITEVEX.ClansMascot.Root
{
    public class ClansMascotRootController : ControllerBase
    {
        private readonly IEventBusService _eventBus;
        private readonly IInitAndRunMascotEventBusCommand _initAndRunMascotCommand;
        private readonly ICheckMascotStateEventBusCommand _checkMascotStateCommand;
        private readonly IMascotItemReceivedMessagingService _receivedMessagingService;
        private readonly IMascotItemReceivedMessagePrepareCommand _receivedMessagePrepareCommand;
        private readonly IMascotXpReceivedRootCommand _mascotXpRootCommand;
        private readonly IShowClansMascotErrorPopupCommand _mascotErrorPopupCommand;
        private readonly IViewContextProvider _viewContextProvider;
        private static readonly Logger Log = XLog.LogManager.Default.GetLogger("ClansMascotRootController");

        /// <summary>
        /// Null until OnStart runs, which is why OnStop disposes it through a null-conditional
        /// call.
        /// </summary>
        [CanBeNull]
        private IDisposable[] _subscriptions;

        public ClansMascotRootController(IEventBusService eventBus, IInitAndRunMascotEventBusCommand initAndRunMascotCommand,
                                         ICheckMascotStateEventBusCommand checkMascotStateCommand,
                                         IMascotItemReceivedMessagingService receivedMessagingService,
                                         IMascotItemReceivedMessagePrepareCommand receivedMessagePrepareCommand,
                                         IMascotXpReceivedRootCommand mascotXpRootCommand,
                                         IShowClansMascotErrorPopupCommand mascotErrorPopupCommand,
                                         IViewContextProvider viewContextProvider)
        {
            _eventBus = eventBus;
            _initAndRunMascotCommand = initAndRunMascotCommand;
            _checkMascotStateCommand = checkMascotStateCommand;
            _receivedMessagingService = receivedMessagingService;
            _receivedMessagePrepareCommand = receivedMessagePrepareCommand;
            _mascotXpRootCommand = mascotXpRootCommand;
            _mascotErrorPopupCommand = mascotErrorPopupCommand;
            _viewContextProvider = viewContextProvider;
        }

        protected override void OnInitialize()
        {
            // do nothing
        }

        protected override void OnStart()
        {
            // Both request handlers and the error popup subscription use ClansMascot as the first
            // argument, while the XP message subscription uses Wall under the name
            // ClansMascotXpMessageInfo.
            _subscriptions = new IDisposable[]
            {
                _eventBus.SubscribeRequest<GetMascotStatusRequestDto, GetMascotStatusResponseDto>("BRITEVEX.ClansMascot",
                                                                                                  "GetMascotStatus",
                                                                                                  _checkMascotStateCommand.Execute),
                _eventBus.SubscribeRequest<InitAndRunMascotRequestDto, EventBus.Events.Data.UnitSerializable>("BRITEVEX.ClansMascot",
                                                                                                               "InitAndRunMascot",
                                                                                                               _initAndRunMascotCommand.Execute),
                _eventBus.SubscribeDeserializableData<ClansMascotXpMessageInfo>("BRITEVEX.Wall", "ClansMascotXpMessageInfo", OnXpMessageReceived),
                _eventBus.SubscribeDeserializableData<ShowMascotErrorPopupDto>("BRITEVEX.ClansMascot", "ShowMascotErrorPopup",
                                                                               OnShowMascotErrorPopup)
            };

            // The item event belongs to the messaging service rather than the event bus. OnStop
            // removes it, so a restart does not attach the handler twice.
            _receivedMessagingService.MessageReceived += OnItemMessageReceived;
        }

        /// <summary>
        /// Async void event handler, so the raiser does not await it; the prepare command receives
        /// StopToken.
        /// </summary>
        private async void OnItemMessageReceived([NotNull] MascotItemMessagingModel model)
        {
            await _receivedMessagePrepareCommand.Execute(model, StopToken);
        }

        private async void OnXpMessageReceived(ClansMascotXpMessageInfo model)
        {
            await _mascotXpRootCommand.Execute(model, StopToken);
        }

        /// <summary>
        /// Uses DisposeToken for the popup, unlike the item and XP handlers, which pass StopToken.
        /// </summary>
        private async void OnShowMascotErrorPopup(ShowMascotErrorPopupDto dto)
        {
            IViewContext viewContext = GetViewContext(dto.ViewContextId);
            // A missing context returns null from GetViewContext and has already been logged
            // there; a context that exists but is not alive is skipped without logging.
            if (viewContext == null || !viewContext.IsAlive)
            {
                //Can't take actions due to ViewContext is dead or unavaliable
                return;
            }
            
            await _mascotErrorPopupCommand.Execute(viewContext, DisposeToken);
        }
        
        /// <summary>
        /// Wraps the provider's TryGet so that an unknown id yields null, with an error logged
        /// naming the id.
        /// </summary>
        private IViewContext GetViewContext(string viewContextId)
        {
            if (!_viewContextProvider.TryGet(viewContextId, out IViewContext viewContext))
            {
                Log.Error("Can not find View context with id = '" + viewContextId + "'.");
                return null;
            }

            return viewContext;
        }

        protected override void OnStop()
        {
            // Disposes the event bus subscriptions; the array field is kept, and the next OnStart
            // replaces it.
            _subscriptions?.DisposeAll();
            _receivedMessagingService.MessageReceived -= OnItemMessageReceived;
        }

        protected override void OnDispose()
        {
            //do nothing
        }
    }
}
