// Stand-in for the framework's hierarchical container (BRITEVEX.Viper.HierarchicalContainer<TChild>): a presenter that
// holds child presenters of the given kind (a presentation root is one); callers observe it and dispose it.
namespace BRITEVEX.Viper
{
    public abstract class HierarchicalContainer<TChild> : PresenterBase where TChild : PresenterBase
    {
    }
}
