// Stand-in for Monosyne.Threading.SwitchContext (the engine): `await SwitchContext.To(environment)` continues the
// method on that thread environment (posted to its synchronization context). With alwaysPost false, a caller
// already on that thread goes on at once.
using System;
using System.Runtime.CompilerServices;

namespace Monosyne.Threading
{
    public static class SwitchContext
    {
        public static Awaitable To(Core.Threading.IThreadEnvironment environment, bool alwaysPost = true) =>
            new Awaitable(environment, alwaysPost);

        public struct Awaitable : INotifyCompletion
        {
            private readonly Core.Threading.IThreadEnvironment _environment;
            private readonly bool _alwaysPost;

            public Awaitable(Core.Threading.IThreadEnvironment environment, bool alwaysPost)
            {
                _environment = environment;
                _alwaysPost = alwaysPost;
            }

            public Awaitable GetAwaiter() => this;

            public bool IsCompleted => !_alwaysPost && _environment.IsCurrentThread;

            public void OnCompleted(Action continuation) => _environment.Post(continuation);

            public void GetResult()
            {
            }
        }
    }
}
