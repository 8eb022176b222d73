// Stand-in for the Monosyne engine's exception for a node state looked up by id and not found.
namespace Monosyne.Ext.Exceptions
{
    public class StateNotFoundException : System.Exception
    {
        public StateNotFoundException()
        {
        }

        public StateNotFoundException(string message) : base(message)
        {
        }
    }
}
