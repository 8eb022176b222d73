// Stand-in for the framework's presentation root (BRITEVEX.Viper.PresentationRoot): a built presentation; Observe
// gives the task that ends when its root presenter does; Dispose ends it.
using System.Threading.Tasks;

namespace BRITEVEX.Viper
{
    public class PresentationRoot : System.IDisposable
    {
        private readonly Task _root;

        private readonly Task<PresenterBase> _presenter;
        private readonly TaskScheduler _scheduler;

        public PresentationRoot(Task root)
        {
            _root = root;
        }

        internal PresentationRoot(Task root, Task<PresenterBase> presenter, TaskScheduler scheduler) : this(root)
        {
            _presenter = presenter;
            _scheduler = scheduler;
        }

        /// <summary>Ends the presentation: its root presenter is disposed (on the presentation's scheduler) once started.</summary>
        public void Dispose()
        {
            _presenter?.ContinueWith(t => t.Result.Dispose(), System.Threading.CancellationToken.None,
                TaskContinuationOptions.OnlyOnRanToCompletion, _scheduler ?? TaskScheduler.Default);
        }

        public Task Observe() => _root;
    }
}
