/*
 * Shows approved clan status messages in the lobby. OnStart subscribes to "ClanArenaStarted" and
 * "ClanArenaStopped" on the event bus, which unsubscribe from and resubscribe to messages, and it
 * also hooks view-context changes. When the context changes, the controller stores the new context
 * and processes cached messages if a popup may show. OnStop disposes the bus tokens and unhooks
 * the context handler before the base stops. An approved status change in the lobby runs the
 * open-clan-arena command.
 */
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.GameState;
using SF.Common.UI.Transitions;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.Analytics;
using BRITEVEX.Clans.API.Interfaces.Command;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.Arena.Messages.Interface;
using BRITEVEX.Clans.Arena.Messages.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Clans.Arena.Messages.Controller
{
    public class ClanStatusMessagesInLobbyController : ClanStatusMessagesController
    {
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IOpenClanArenaCommand _openClanArenaCommand;
        /// <summary>
        /// Sized for the two bus subscriptions made in OnStart.
        /// </summary>
        private readonly List<IDisposable> _disposableTokens = new List<IDisposable>(2);
        private readonly IObservableViewContext _observableViewContext;

        public ClanStatusMessagesInLobbyController(UIFactory uiFactory, IOverlayFactory overlayFactory, IRemoteAssetsHandler assetsHandler, IClanStatusMessagesService clanStatusMessagesService, IClansService clansService, RenvatraAnalytics analytics, IEventBusSubscriber eventBusSubscriber, IOpenClanArenaCommand openClanArenaCommand, IObservableViewContext observableViewContext) : base(uiFactory, overlayFactory, assetsHandler, clanStatusMessagesService, clansService, analytics)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _openClanArenaCommand = openClanArenaCommand;
            _observableViewContext = observableViewContext;
        }

        protected override void OnStart()
        {
            base.OnStart();
            _disposableTokens.Add(_eventBusSubscriber.SubscribeSimple("BRITEVEX.Clan", "ClanArenaStarted", UnsubscribeFromMessages));
            _disposableTokens.Add(_eventBusSubscriber.SubscribeSimple("BRITEVEX.Clan", "ClanArenaStopped", ResubscribeMessages));
            _observableViewContext.ViewContextChanged += OnViewContextChanged;
        }
        private async void OnViewContextChanged()
        {
            // The new context is stored before CanShowPopup is checked, so the check runs against
            // the updated state.
            ViewContext = (ViewContext)_observableViewContext.ViewContext;

            if (CanShowPopup && HasMessage)
            {
                await ProcessCachedMessages();
            }
        }

        protected override void OnStop()
        {
            // Both bus subscriptions and the context handler are released before base shutdown, so
            // no handler fires after stop.
            _disposableTokens.DisposeAll();
            _observableViewContext.ViewContextChanged -= OnViewContextChanged;
            base.OnStop();
        }

        protected override bool HasMessage => ClanStatusMessagesService.HasApprovedMessage;
        protected override bool CanShowPopup => 
            base.CanShowPopup && _observableViewContext.ViewContextApplicationState == ApplicationState.Lobby && _observableViewContext.CanViewContextShow;

        protected override ClanStatusMessageModel GetMessage()
        {
            return ClanStatusMessagesService.GetApprovedMessage();
        }

        protected override System.Threading.Tasks.Task ApprovedStatusChangedInLobby()
        {
            // Passes this controller to the command and returns its task.
            return _openClanArenaCommand.Execute(this);
        }
    }
}
