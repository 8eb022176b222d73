// Stand-in written from the program's callers: Monosyne.Ext.Exceptions.DefaultFunctions is used here but not held by this program.

namespace Monosyne.Ext.Exceptions
{
    public partial class DefaultFunctions
    {
    }
}
