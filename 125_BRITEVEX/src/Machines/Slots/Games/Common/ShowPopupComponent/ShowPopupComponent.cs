/*
 * Slot component that maps event ids to popup command builders and shows the matching popup when a
 * SimpleEventWithId with a registered id arrives. Builders are registered through InitData, which
 * parses feature data, or through AddShowPopupCommandBuilder. Each matched event gets a fresh
 * ShowPopupCommandContext, and the builder's command is executed and its task awaited. Afterwards
 * the component announces the close with a CloseMachinePopupEventId event and marks the event's
 * wait action as skipped. Share sends share requests out as SlotShareEvents.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using EventBus;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Settings;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.RegistrationReminders.API.Model;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;
using BRITEVEX.GameSharing.API.Model;
using Core.Controllers.Infra.Events;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent
{
    public class ShowPopupComponent : SlotComponentBase, IFeatureCore
    {
        #region Fields

        /// <summary>
        /// Public field read in OnInitialize and whenever a context is built; set it before
        /// initialization so the view context matches the showing behavior.
        /// </summary>
        public bool UseGlobalViewContext;
        private readonly IOverlayFactory _loadingOverlayFactory;
        private readonly MachinesUIFactory _machineUiFactory;
        /// <summary>
        /// Holds one builder per event id; empty and duplicate ids are rejected when a builder is
        /// added.
        /// </summary>
        private readonly Dictionary<string, IShowPopupCommandBuilder> _popupShowCommandBuilders;
        private readonly MachinePopupSharingSettings _machinePopupSharingSettings;
        private readonly IEventBusPublisher _eventBusPublisher;

        #endregion Fields

        #region Construction

        public ShowPopupComponent(IOverlayFactory loadingOverlayFactory, MachinesUIFactory machineUiFactory, MachinePopupSharingSettings machinePopupSharingSettings, IEventBusPublisher eventBusPublisher)
        {
            _loadingOverlayFactory = loadingOverlayFactory;
            _machineUiFactory = machineUiFactory;
            _popupShowCommandBuilders = new Dictionary<string, IShowPopupCommandBuilder>();
            _machinePopupSharingSettings = machinePopupSharingSettings;
            _eventBusPublisher = eventBusPublisher;
        }

        #endregion Construction

        #region IFeatureCore implementation

        public void InitData(Dictionary<string, object> data)
        {
            // Each InitData call registers exactly one builder, so a second call without a
            // distinct eventId reuses the default id and throws.
            AddShowPopupCommandBuilder(ShowPopupComponentDataParser.GetEventId(data), ShowPopupComponentDataParser.GetBuilder(data));
        }

        #endregion IFeatureCore implementation

        #region Lifecycle

        protected override void OnInitialize()
        {
            base.OnInitialize();
            SetViewContext(UseGlobalViewContext ? GlobalViewContext : GameViewContext);
        }

        #endregion Lifecycle

        #region IFeature implementation

        protected override bool HandleEvent(IEvent e)
        {
            var simpleEvent = e as SlotEventDispatcher.SimpleEventWithId;
            // Only events with a registered id are handled here; all others go to the base
            // handler.
            if (simpleEvent != null && _popupShowCommandBuilders.ContainsKey(simpleEvent.Id))
            {
                HandleShowPopupEvent(simpleEvent);
                // Returns false at once while the popup may still be showing, because
                // HandleShowPopupEvent carries on asynchronously.
                return false;
            }

            return base.HandleEvent(e);
        }

        #endregion IFeature implementation

        #region Public methods

        public void AddShowPopupCommandBuilder(string eventId, IShowPopupCommandBuilder builder)
        {
            if (string.IsNullOrEmpty(eventId))
                throw new ArgumentException($"Parameter '{nameof(eventId)}' can't be null or empty.");

            if (_popupShowCommandBuilders.ContainsKey(eventId))
                throw new ArgumentException($"'{eventId}' already exists.");

            _popupShowCommandBuilders.Add(eventId, builder);
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Built anew for each event, so the showing behavior and the game view scale it reads are
        /// current at that moment; it is virtual so subclasses can supply another context.
        /// </summary>
        protected virtual IShowPopupCommandContext CreateShowPopupCommandContext() => new ShowPopupCommandContext(
                _loadingOverlayFactory,
                _machineUiFactory, 
                this,
                GetStopToken,
                Share,
                _machinePopupSharingSettings,
                GameViewContext,
                UseGlobalViewContext,
                GetShowingBehavior(),
                _eventBusPublisher,
                GameEnvironment.RootScene);

        /// <summary>
        /// With the global view context, the popup uses a snapshot-back showing behavior scaled to
        /// the game view's horizontal scale; otherwise this returns null.
        /// </summary>
        protected IShowingBehavior<Monosyne.Scene.V3.AbstractNode> GetShowingBehavior() => UseGlobalViewContext ?
            SF.Common.UI.ViewContext.ShowingBehaviorHelper.ConfigureScale<Monosyne.Scene.V3.AbstractNode>(
                SF.Common.UI.ViewContext.ShowingBehaviors<Monosyne.Scene.V3.AbstractNode>.SnapshotBackShowingBehavior(),
                setting => setting.ScaleTo = GameViewContext.View.TransformModel.Scale.X) :
            null;

        /// <summary>
        /// Because this is async void, the caller does not await it. Exceptions thrown here,
        /// including the ArgumentException below, are raised on the synchronization context instead
        /// of reaching HandleEvent's caller.
        /// </summary>
        private async void HandleShowPopupEvent(SlotEventDispatcher.SimpleEventWithId simpleEvent)
        {
            var eventData = simpleEvent.Data as SlotEventDispatcher.EventData.WaitActionAndData;
            if (eventData == null)
                throw new ArgumentException($"Parameter '{nameof(eventData)}' can't be null or empty.");

            var showPopupContext = CreateShowPopupCommandContext();
            var builder = _popupShowCommandBuilders[simpleEvent.Id];
            // The payload of the event data must be an IShowPopupEventInfo, or the cast throws.
            // The await lasts until the popup's task completes.
            await ProcessShowPopupCommand(builder, showPopupContext, (IShowPopupEventInfo)eventData.Data);
            
            // The component may have been torn down while the popup was open; in that case no
            // close event is sent and the wait action is left untouched.
            if (GameEnvironment == null || !IsControllerAlive)
                return;

            // The closed popup's event id goes in as the StringEventData value, so listeners can
            // tell which popup closed.
            GameEnvironment.SlotEventDispatcher.Dispatch(new SlotEventDispatcher.SimpleEventWithId("CloseMachinePopupEventId", new global::Core.Controllers.Infra.Events.StringEventData { Value = simpleEvent.Id }));

            // Skip is set only after the close event has been dispatched, and only when the event
            // carried a wait action.
            if (eventData.WaitAction != null)
                eventData.WaitAction.Skip = true;
        }

        private Task ProcessShowPopupCommand(IShowPopupCommandBuilder commandBuilder, IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
        {
            ICommandWithResult<Task> popupShowCommand = commandBuilder.Build(context, showPopupEventInfo);

            if (popupShowCommand == null)
                throw new ArgumentException($"Command '{nameof(popupShowCommand)}' can't be null.");
            
            popupShowCommand.Execute();
            // Execute must run before Result is read, because the commands built here assign
            // Result inside Execute.
            return popupShowCommand.Result;
        }

        protected Task<ShareResult> Share(ISharing shareDtoObject)
        {
            // The returned task completes only when whatever handles the SlotShareEvent sets this
            // source; Share itself never completes it.
            var shareTaskSource = new TaskCompletionSource<ShareResult>();
            // The registration reminder trigger is always JackpotPopup, whichever popup asks to
            // share.
            var evt = new SlotShareEvent(shareTaskSource, shareDtoObject, RegistrationReminderTriggers.JackpotPopup);

            GameEnvironment.SlotEventDispatcher.Dispatch(evt);
            return shareTaskSource.Task;
        }

        /// <summary>
        /// Passed as a method group, so the stop token is read when the show command executes.
        /// </summary>
        protected CancellationToken GetStopToken() => StopToken;

        #endregion Private methods
    }
}
