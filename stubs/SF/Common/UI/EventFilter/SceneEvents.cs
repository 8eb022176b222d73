// Stand-in for the engine's scene events as the framework's event filters hear them (SF.Common.UI.EventFilter): a node
// raises a named event (Raise, as a scene's animation does when it passes a marker; placeholder scenes have no
// animations, so nothing raises one by itself) and the filters subscribed to that node and name hear it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autofac;
using BRITEVEX.AutofacExtensions;
using Monosyne.Scene.V3;

namespace SF.Common.UI.EventFilter
{
    public static class SceneEvents
    {
        private static readonly ConditionalWeakTable<AbstractNode, List<(string Name, Action Handler)>> Listeners =
            new ConditionalWeakTable<AbstractNode, List<(string, Action)>>();

        /// <summary>The node raises the scene event.</summary>
        public static void Raise(AbstractNode node, string eventName)
        {
            foreach (var filter in node.EventFilters.ToList())
                filter.Handle(new Monosyne.Events.Event(eventName));
            if (!Listeners.TryGetValue(node, out var listeners))
                return;
            List<Action> handlers;
            lock (listeners)
                handlers = listeners.Where(l => l.Name == eventName).Select(l => l.Handler).ToList();
            foreach (var handler in handlers)
                handler();
        }

        internal static IDisposable Listen(AbstractNode node, string eventName, Action handler)
        {
            var listeners = Listeners.GetOrCreateValue(node);
            var entry = (eventName, handler);
            lock (listeners)
                listeners.Add(entry);
            return new Monosyne.MVC.DisposableSource(() =>
            {
                lock (listeners)
                    listeners.Remove(entry);
            });
        }
    }

    public class EventFilterSubscriber : IEventFilterSubscriber
    {
        public event Action OnEvent;

        public IDisposable Subscribe(string eventName, object tag, AbstractNode node) =>
            SceneEvents.Listen(node, eventName, () => OnEvent?.Invoke());
    }

    public class EventFilterSubscriptionFactory : IEventFilterSubscriptionFactory
    {
        public IEventFilterSubscriber Create() => new EventFilterSubscriber();
    }

    public class EventFilterModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<EventFilterSubscriptionFactory>().As<IEventFilterSubscriptionFactory>().SingleInstance();
        }
    }
}
