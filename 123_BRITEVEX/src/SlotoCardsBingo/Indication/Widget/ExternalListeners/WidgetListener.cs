/*
 * Connects bingo widgets to the widget registrator that the Widgets bus hands out. A
 * GetWidgetContent request for the Sloto bingo badge type stores the registrator and registers
 * every queued widget. A WidgetContentReleased event drops it. While no registrator is held,
 * RegisterWidget queues widgets, and UnregisterWidget removes them from that queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Utils;
using BRITEVEX.SlotoCardsBingo.Indication.Widget.Presenter;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.SlotoCardsBingo.Indication.Widget.ExternalListeners
{
    public class WidgetListener : IWidgetListener, IDisposable
    {
        /// <summary>
        /// Entries remain here after being registered, so the next registrator request registers
        /// them again until UnregisterWidget removes them.
        /// </summary>
        private readonly Dictionary<IBingoWidget, Action> _widgetsToRegister;
        private readonly IDisposable[] _subscriptions;

        private IWidgetRegistrator _registrator;

        public WidgetListener(IEventBusSubscriber eventBusSubscriber)
        {
            _subscriptions = new[]
            {
                eventBusSubscriber.Subscribe<GetWidgetRequest>("Widgets", "GetWidgetContent",
                    InitializeRegistrator, p => p.WidgetTypes.Contains(WidgetType.SlotoBingoBadge)),
                eventBusSubscriber.SubscribeSimple("Widgets", "WidgetContentReleased", ReleaseWidget)
            };

            _widgetsToRegister = new Dictionary<IBingoWidget, Action>();
        }

        /// <summary>
        /// After release, RegisterWidget queues widgets until a new request arrives.
        /// </summary>
        private void ReleaseWidget() => _registrator = null;

        private void InitializeRegistrator(GetWidgetRequest request)
        {
            _registrator = request.WidgetRegistrator;
            _widgetsToRegister.Each(p => RegisterInternal(_registrator, p.Key, p.Value));
        }

        public void RegisterWidget(IBingoWidget widget, Action callback)
        {
            if (_registrator != null)
            {
                RegisterInternal(_registrator, widget, callback);
            }
            else
            {
                // Dictionary.Add throws if the same widget is queued twice.
                _widgetsToRegister.Add(widget, callback);
            }
        }

        public void UnregisterWidget(IBingoWidget widget)
        {
            // Something happened and _registrator has already been null,
            // but widget still considers it's registered
            if (_registrator != null)
            {
                // With no registrator held, the widget is only taken off the queue.
                widget.Unregister(_registrator);
            }

            // Removes only the widget passed in from the queue.
            _widgetsToRegister.Remove(widget);
        }

        public void Dispose()
        {
            _subscriptions.DisposeAll();
        }

        private static void RegisterInternal(IWidgetRegistrator registrator, IBingoWidget widget, Action callback)
        {
            widget.Register(registrator);
            // The callback may be null and runs only after registration.
            callback?.Invoke();
        }
    }
}
