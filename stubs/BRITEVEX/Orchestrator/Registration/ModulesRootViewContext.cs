// Stand-in for the view context of the framework's modules orchestrator (its RootViewContext): the arena's root
// view, which feature root controllers are built with; views shown on it are the children of its node.
using Monosyne.Scene.V3;

namespace BRITEVEX.Orchestrator.Registration
{
    public class ModulesRootViewContext : SF.Common.View.ViewContext
    {
        public ModulesRootViewContext() : base(NewCanvas(), "ModulesRoot")
        {
        }

        private static ContainerNode NewCanvas()
        {
            var canvas = new ContainerNode(null) { Id = "ModulesRoot" };
            canvas.Initialize();
            return canvas;
        }
    }
}
