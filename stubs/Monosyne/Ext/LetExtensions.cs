// Stand-in for the engine's functional helper (Monosyne.Ext): runs an action on a value (Game503 sets a found node's text so).
using System;

namespace Monosyne.Ext
{
    public static class LetExtensions
    {
        public static void Let<T>(this T value, Action<T> action) => action(value);
    }
}
