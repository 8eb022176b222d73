// Stand-in written from the program's callers: Monosyne.Utils.Ext.ExtExtensions is used here but not held by this program.

namespace Monosyne.Utils.Ext
{
    public static partial class ExtExtensions
    {
        public static string[] GetStringArr(this object self) => default;
    }
}
