// Stand-in for the framework's delegate extensions in the System namespace (SafeInvoke): an event raised through it does
// nothing when no handler is attached (125/SlotoHeroes's widget model raises its events so).
namespace System
{
    public static class ActionSafeInvokeExtensions
    {
        public static void SafeInvoke(this Action action) => action?.Invoke();

        public static void SafeInvoke<T>(this Action<T> action, T arg) => action?.Invoke(arg);
    }
}
