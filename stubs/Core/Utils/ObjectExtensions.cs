// Stand-in for the framework's maybe-style object helper (Core.Utils): runs the action on the object when there is one.
using System;

namespace Core.Utils
{
    public static class ObjectExtensions
    {
        public static void Do<T>(this T self, Action<T> action) where T : class
        {
            if (self != null)
                action(self);
        }
    }
}
