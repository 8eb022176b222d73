// Stand-in for the framework's presentation root (BRITEVEX.Viper.PresentationRoot): a built presentation; Observe
// gives the task that ends when its root presenter does; Dispose ends the root presenter (once it is made).
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Viper
{
    public class PresentationRoot : IDisposable
    {
        private readonly Task _root;
        private readonly Action _dispose;

        public PresentationRoot(Task root) : this(root, () => { })
        {
        }

        public PresentationRoot(Task root, Action dispose)
        {
            _root = root;
            _dispose = dispose;
        }

        public Task Observe() => _root;

        public void Dispose() => _dispose();
    }
}
