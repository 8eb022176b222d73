// Stand-in for the framework's view context extensions (SF.Common.View.Communication.ViewContextExtensions), which a
// caller imports statically; it calls none of them.
namespace SF.Common.View.Communication
{
    public static class ViewContextExtensions
    {
    }
}
