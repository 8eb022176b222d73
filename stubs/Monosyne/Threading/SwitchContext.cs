// Stand-in for Monosyne.Threading.SwitchContext (the engine): `await SwitchContext.To(environment)` continues the
// method on that thread environment (posted to its synchronization context). With alwaysPost false, a caller
// already on that thread goes on at once. `await SwitchContext.To(pass)` continues the method when the pass runs (the
// next frame).
using System;
using System.Runtime.CompilerServices;

namespace Monosyne.Threading
{
    public static class SwitchContext
    {
        /// <summary>Also `await environment.To(alwaysPost)`.</summary>
        public static Awaitable To(this global::Core.Threading.IThreadEnvironment environment, bool alwaysPost = true) =>
            new Awaitable(environment, alwaysPost);

        public static PassAwaitable To(ActionCollectionPass pass) => new PassAwaitable(pass);

        public struct PassAwaitable : INotifyCompletion
        {
            private readonly ActionCollectionPass _pass;

            public PassAwaitable(ActionCollectionPass pass)
            {
                _pass = pass;
            }

            public PassAwaitable GetAwaiter() => this;

            public bool IsCompleted => false;

            public void OnCompleted(Action continuation) => _pass.Enqueue(continuation);

            public void GetResult()
            {
            }
        }

        public struct Awaitable : INotifyCompletion
        {
            private readonly global::Core.Threading.IThreadEnvironment _environment;
            private readonly bool _alwaysPost;

            public Awaitable(global::Core.Threading.IThreadEnvironment environment, bool alwaysPost)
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
