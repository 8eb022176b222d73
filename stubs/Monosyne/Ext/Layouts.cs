// Stand-in written from the program's callers: Monosyne.Ext.Layouts is used here but not held by this program.

namespace Monosyne.Ext
{
    public partial class Layouts
    {
    }
}
