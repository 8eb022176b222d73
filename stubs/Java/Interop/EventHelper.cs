// Stand-in for Java.Interop's EventHelper: how the generated bindings turn a Java listener setter into a .NET event (one
// implementor object carries the handlers; it is set as the listener with the first handler and unset after the last).
using System;

namespace Java.Interop
{
    public static class EventHelper
    {
        public static void AddEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor> creator,
            Action<TInterface> setListener, Action<TImplementor> add)
            where TImplementor : Java.Lang.Object, TInterface
        {
            var current = implementor?.Target as TImplementor;
            if (current == null)
            {
                current = creator();
                implementor = new WeakReference(current, true);
                setListener(current);
            }
            add(current);
        }

        public static void RemoveEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor, bool> empty,
            Action<TInterface> unsetListener, Action<TImplementor> remove)
            where TImplementor : Java.Lang.Object, TInterface
        {
            if (!(implementor?.Target is TImplementor current))
                return;
            remove(current);
            if (!empty(current))
                return;
            unsetListener(current);
            implementor = null;
        }
    }
}
