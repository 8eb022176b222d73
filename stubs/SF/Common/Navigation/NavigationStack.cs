// Stand-in for the framework's navigation stack (SF.Common.Navigation.NavigationStack): keeps what is registered, in
// order (Updated raised on each change); Back (the player's back action) cancels and takes off the last one, and tells
// whether there was one.
using System.Collections.Generic;
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace SF.Common.Navigation
{
    public class NavigationStack : INavigationStack
    {
        private readonly List<ICancellable> _items = new List<ICancellable>();

        public event System.Action Updated;

        public void Register(ICancellable cancellable)
        {
            lock (_items)
                _items.Add(cancellable);
            Updated?.Invoke();
        }

        public void Unregister(ICancellable cancellable)
        {
            lock (_items)
                _items.Remove(cancellable);
            Updated?.Invoke();
        }

        public ICancellable Last()
        {
            lock (_items)
                return _items.Count == 0 ? null : _items[_items.Count - 1];
        }

        public bool Back()
        {
            ICancellable last;
            lock (_items)
            {
                if (_items.Count == 0)
                    return false;
                last = _items[_items.Count - 1];
                _items.RemoveAt(_items.Count - 1);
            }
            last.Cancel();
            Updated?.Invoke();
            return true;
        }
    }

    public class NavigationStackModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<NavigationStack>().As<INavigationStack>().AsSelf().SingleInstance();
        }
    }
}
