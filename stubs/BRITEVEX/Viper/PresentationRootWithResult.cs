// Stand-in for the framework's presentation root with a result (BRITEVEX.Viper.PresentationRootWithResult<T>): a built
// presentation; ObserveWithResult gives the task that ends with its root presenter's result. A feature's root presenter
// may derive from it too: it is then a presenter of its own that completes with its result. Disposing a built one ends its
// root presenter (once it is made).
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Viper
{
    public class PresentationRootWithResult<T> : PresenterBase<T>
    {
        private readonly Action _dispose;

        public PresentationRootWithResult(Task<T> root)
        {
            root.ContinueWith(ended =>
            {
                if (ended.IsFaulted)
                    Fail(ended.Exception.GetBaseException());
                else if (ended.IsCanceled)
                    Dispose();
                else
                    Complete(ended.Result);
            }, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
        }

        /// <summary>A built presentation whose root presenter the given action ends.</summary>
        public PresentationRootWithResult(Task<T> root, Action dispose) : this(root)
        {
            _dispose = dispose;
        }

        /// <summary>A root presenter of a feature's own.</summary>
        protected PresentationRootWithResult()
        {
        }

        protected override Task OnInitialize() => Task.CompletedTask;

        protected override void OnDispose() => _dispose?.Invoke();
    }
}
