// Stand-in for the framework's presentation root (BRITEVEX.Viper.PresentationRoot): a built presentation; Observe
// gives the task that ends when its root presenter does; Dispose ends the root presenter (once it is made). A feature's
// root presenter may derive from it too: it is then a presenter of its own (OnInitialize, children, Complete).
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Viper
{
    public class PresentationRoot : HierarchicalContainer<PresenterBase>
    {
        private readonly Action _dispose;

        public PresentationRoot(Task root) : this(root, () => { })
        {
        }

        public PresentationRoot(Task root, Action dispose)
        {
            _dispose = dispose;
            root.ContinueWith(ended =>
            {
                if (ended.IsFaulted)
                    Fail(ended.Exception.GetBaseException());
                else if (ended.IsCanceled)
                    Dispose();
                else
                    Complete();
            }, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
        }

        /// <summary>A root presenter of a feature's own.</summary>
        protected PresentationRoot()
        {
            _dispose = () => { };
        }

        protected override Task OnInitialize() => Task.CompletedTask;

        protected override void OnDispose() => _dispose();
    }
}
