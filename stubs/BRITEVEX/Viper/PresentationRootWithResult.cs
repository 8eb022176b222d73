// Stand-in for the framework's presentation root with a result (BRITEVEX.Viper.PresentationRootWithResult<T>): a built
// presentation; ObserveWithResult gives the task that ends with its root presenter's result.
using System.Threading.Tasks;

namespace BRITEVEX.Viper
{
    public class PresentationRootWithResult<T>
    {
        private readonly Task<T> _root;

        public PresentationRootWithResult(Task<T> root)
        {
            _root = root;
        }

        public Task<T> ObserveWithResult() => _root;
    }
}
