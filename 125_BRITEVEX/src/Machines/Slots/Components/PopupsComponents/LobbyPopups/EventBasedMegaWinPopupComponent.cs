/*
 * Shows the mega-win popup only when the postponed-popup event arrives on the event bus, not on
 * each spin response. Spin responses are ignored, and the event handler runs the base gating and
 * display against the current and previous responses from the response holder.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Overlays;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using BRITEVEX.Machines.Networking.Model;
using XLog;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups
{
	public class EventBasedMegaWinPopupComponent : MegaWinPopupComponent
	{
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(EventBasedMegaWinPopupComponent));
        private readonly IEventBusService _eventBusService;
        private readonly List<IDisposable> _subscriptions;

        /// <summary>
        /// The base receives no event bus, so the null-conditional call in the base skips its own
        /// ShowMegaWinPopupEvent subscription.
        /// </summary>
        public EventBasedMegaWinPopupComponent(ControllerFactory controllerFactory, InvisibleOverlayFactory loadingOverlayFactory, IEventBusService eventBusService) : base(controllerFactory, loadingOverlayFactory)
        {
            _eventBusService = eventBusService;
            _subscriptions = new List<IDisposable>();
        }

        public override Task HandleEvent(SpinResponseEx current, SpinResponseEx previous) => TaskUtils.CompletedTask;

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _subscriptions.Add(_eventBusService.SubscribeSimple("MegaWinPopup", "ShowPostponedMegaWinPopupEvent", HandleMegaWinPopupEvent));
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            base.OnDispose();
        }

        private void HandleMegaWinPopupEvent()
        {
            Logger.Log(LogLevel.Debug, "EventBasedMegaWinPopupComponent.HandleMegaWinPopupEvent -> Event ShowPostponedMegaWinPopupEvent received on topic MegaWinPopup");
            // Goes through the base HandleEvent, so the win-type, ignore, free-spin and
            // last-respin checks still apply; the returned task is not awaited.
            base.HandleEvent(GameEnvironment.ResponseHolder.CurrentResponse, GameEnvironment.ResponseHolder.PreviousResponse);
        }
    }
}
