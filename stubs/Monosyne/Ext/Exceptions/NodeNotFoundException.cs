// Stand-in for the Monosyne engine's exception for a scene node looked up by id and not found.
namespace Monosyne.Ext.Exceptions
{
    public class NodeNotFoundException : System.Exception
    {
        public NodeNotFoundException()
        {
        }

        public NodeNotFoundException(string message) : base(message)
        {
        }
    }
}
