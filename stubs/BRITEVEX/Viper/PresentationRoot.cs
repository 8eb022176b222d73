// Stand-in for the framework's presentation root (BRITEVEX.Viper.PresentationRoot): a built presentation; Observe
// gives the task that ends when its root presenter does.
using System.Threading.Tasks;

namespace BRITEVEX.Viper
{
    public class PresentationRoot
    {
        private readonly Task _root;

        public PresentationRoot(Task root)
        {
            _root = root;
        }

        public Task Observe() => _root;
    }
}
