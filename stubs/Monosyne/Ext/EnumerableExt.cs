// Stand-in for the Monosyne engine's sequence helpers (Monosyne.Ext.EnumerableExt), which 041 imports statically; the
// emptiness check of a list.
namespace Monosyne.Ext
{
    public static class EnumerableExt
    {
        /// <summary>Whether the list is null or has no items.</summary>
        public static bool IsNullOrEmpty<T>(this System.Collections.Generic.IList<T> list) => list == null || list.Count == 0;
    }
}
