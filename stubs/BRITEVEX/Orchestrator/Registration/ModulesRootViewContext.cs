// Stand-in for the view context of the framework's modules orchestrator (its RootViewContext): the arena's root
// view, which feature root controllers are built with.
using SF.Common.UI;

namespace BRITEVEX.Orchestrator.Registration
{
    public class ModulesRootViewContext : IViewContext
    {
    }
}
