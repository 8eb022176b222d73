// Stand-in for the Monosyne engine's invalid-operation error (Monosyne.Core.InvalidOperationException).
namespace Monosyne.Core
{
    public class InvalidOperationException : System.InvalidOperationException
    {
        public InvalidOperationException(string message) : base(message)
        {
        }
    }
}
