// Stand-in for the framework's base application exception (Core.AppException).
namespace Core
{
    public class AppException : System.Exception
    {
        public AppException() { }

        public AppException(string message, System.Exception inner = null) : base(message, inner) { }
    }
}
