// Stand-in written from the program's callers: Monosyne.Ext.Exceptions.StateNotFoundException is used here but not held by this program.

namespace Monosyne.Ext.Exceptions
{
    public partial class StateNotFoundException
    {
        public StateNotFoundException() { }
        public StateNotFoundException(string arg0) { }
    }
}
