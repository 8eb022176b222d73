/*
 * Relays machine scene events from the event bus as plain .NET events. The constructor subscribes
 * to the scene-initialized and scene-deinitialized topics. An initialized scene raises GameLoaded
 * with its view context, and a deinitialized scene raises GameUnLoaded. Dispose removes both bus
 * subscriptions.
 */
using System;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using Monosyne.Dev;
using Monosyne.Ext;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsBingo.Indication.Widget.ExternalListeners
{
    public class MachineListener : IMachineListener, IDisposable
    {
        /// <summary>
        /// Both events start with empty handlers, so they can be raised with no null check.
        /// </summary>
        public event Action<IViewContext> GameLoaded = _ => { };
        public event Action GameUnLoaded = () => { };

        private IDisposable _eventSubscriptions;

        public MachineListener(IEventBusService eventBusService)
        {
            Subscribe(eventBusService);
        }

        public void Dispose()
        {
            Unsubscribe();
        }

        private void Subscribe(IEventBusService eventBusService)
        {
            // This drops any earlier subscriptions first; in the constructor the field is still
            // null, which DisposeIfNotNull allows.
            Unsubscribe();

            var disposable1 = eventBusService.Subscribe<IViewContext>("BRITEVEX.Machines:MachinesActivity", "SceneInitialized",
                OnGameInitialized);
            var disposable2 = eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SceneDeinitialized", OnGameDeInitialized);
            // One composite holds both subscriptions, so a single dispose removes them together.
            _eventSubscriptions = new CompositeDisposable(disposable1, disposable2);
        }

        private void Unsubscribe()
        {
            _eventSubscriptions.DisposeIfNotNull();
        }

        private void OnGameInitialized(IViewContext viewContext)
        {
            // A null context is logged and not forwarded, so listeners never receive a null view
            // context.
            if (viewContext == null)
            {
                Log.Error("Couldn't start Sloto Cards Bingo widget. ViewContext hasn't been initialized.");
                return;
            }

            GameLoaded(viewContext);
        }

        private void OnGameDeInitialized()
        {
            GameUnLoaded();
        }
    }
}
