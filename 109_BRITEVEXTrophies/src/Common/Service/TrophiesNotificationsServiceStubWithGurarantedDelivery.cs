/*
 * Fakes trophies notifications without the messaging service, keeping every model until it is
 * acknowledged. Subscribe first replays each model still held in the shared
 * TrophiesMessagesStubStorage, then fakes one at once, and then fakes another on every SpinStarted
 * event from the event bus. Each fake waits 1.5 seconds, builds a fixed HayBale model, stores it
 * and raises TrophiesReceived. It is removed from storage only when a listener completes its
 * source with true. Models that get false or no result stay stored and are raised again on the
 * next Subscribe.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.View.Communication;
using BRITEVEX.Trophies.Api.Model;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.Services.Dto;

namespace BRITEVEX.Trophies.Common.Service
{
    /// <summary>
    /// Kept outside the service, so pending models outlive a service instance as long as the same
    /// storage object is passed to the next one.
    /// </summary>
    public class TrophiesMessagesStubStorage
    {
        public List<TrophiesReceivedModel> messages = new List<TrophiesReceivedModel>();
    }

    public class TrophiesNotificationsServiceStubWithGurarantedDelivery : ITrophiesNotificationsService
    {
        readonly IEventBusService _busService;
        readonly IObservableViewContext _viewContext;
        readonly TrophiesMessagesStubStorage _messagesStubStorage;
        IDisposable _sub;

        public event Action<TrophiesReceivedModel> TrophiesReceived = _ => { };

        public TrophiesNotificationsServiceStubWithGurarantedDelivery(
            IEventBusService busService,  
            IObservableViewContext viewContext, 
            TrophiesMessagesStubStorage messagesStubStorage
        )
        {
            _busService = busService;
            _viewContext = viewContext;
            _messagesStubStorage = messagesStubStorage;
        }

        public void Subscribe()
        {
            foreach (var msg in _messagesStubStorage.messages)
            {
                TrophiesReceived(msg);
            }
            
            // Produces the first fake right away instead of waiting for the first spin.
            OnSpinStarted();
            _sub = _busService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStarted", OnSpinStarted);
        }

        private async void OnSpinStarted()
        {
            // Each fake, including the one from Subscribe, appears 1.5 seconds after its trigger.
            await Task.Delay(TimeSpan.FromSeconds(1.5));
            var handler = new TaskCompletionSource<bool>();
            var first = new TrophiesReceivedModel(new TrophiesReceivedDto(), handler);
            first.TrophiesIndex = 1;
            first.TrophiesType = TrophiesType.HayBale;
            first.Group = "group";
            first.BundleId = 1000536;
            // Stored before being raised, so it is still in the list if the listener does not
            // acknowledge it.
            _messagesStubStorage.messages.Add(first);
            TrophiesReceived(first);
            // A false result leaves the model in storage for replay; the awaited task finishes
            // only when a listener sets a result.
            if (await handler.Task)
            {
                _messagesStubStorage.messages.Remove(first);
            }
        }

        public void Unsubscribe()
        {
            _viewContext.ViewContextChanged -= OnSpinStarted;
            _sub.DisposeIfNotNull();
        }
    }
}
