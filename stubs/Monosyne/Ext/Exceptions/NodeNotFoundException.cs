// Stand-in written from the program's callers: Monosyne.Ext.Exceptions.NodeNotFoundException is used here but not held by this program.

namespace Monosyne.Ext.Exceptions
{
    public partial class NodeNotFoundException
    {
        public NodeNotFoundException() { }
        public NodeNotFoundException(string arg0) { }
    }
}
