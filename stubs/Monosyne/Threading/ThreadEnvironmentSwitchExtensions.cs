// Stand-in for the Monosyne engine's thread switch (`await environment.SwitchContext()`): the method goes on on that
// thread environment; a caller already on its thread goes on at once (SwitchContext.To without always posting).
namespace Monosyne.Threading
{
    public static class ThreadEnvironmentSwitchExtensions
    {
        public static SwitchContext.Awaitable SwitchContext(this global::Core.Threading.IThreadEnvironment environment) =>
            Threading.SwitchContext.To(environment, false);
    }
}
