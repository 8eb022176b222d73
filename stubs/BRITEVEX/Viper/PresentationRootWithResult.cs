// Stand-in for the framework's presentation root with a result (BRITEVEX.Viper.PresentationRootWithResult<T>): a built
// presentation; ObserveWithResult gives the task that ends with its root presenter's result; Dispose ends the root
// presenter (once it is made).
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Viper
{
    public class PresentationRootWithResult<T> : IDisposable
    {
        private readonly Task<T> _root;
        private readonly Action _dispose;

        public PresentationRootWithResult(Task<T> root) : this(root, () => { })
        {
        }

        public PresentationRootWithResult(Task<T> root, Action dispose)
        {
            _root = root;
            _dispose = dispose;
        }

        public Task<T> ObserveWithResult() => _root;

        public void Dispose() => _dispose();
    }
}
