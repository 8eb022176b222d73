// Stand-in for the view context of the framework's modules orchestrator (its RootViewContext): the arena's root
// view, which feature root controllers are built with; views shown on it are the children of its node. Its node belongs
// to the running game (its frame pulse drives what plays on it), as the arena's view does.
using Monosyne.Scene.V3;

namespace BRITEVEX.Orchestrator.Registration
{
    public class ModulesRootViewContext : SF.Common.View.ViewContext
    {
        /// <summary>The id of the context and of its node (which stands on the screen's node).</summary>
        public const string RootId = "ModulesRoot";

        public ModulesRootViewContext(Monosyne.Game game = null) : base(NewCanvas(game), RootId)
        {
        }

        private static ContainerNode NewCanvas(Monosyne.Game game)
        {
            var canvas = new ContainerNode(game) { Id = RootId };
            canvas.Initialize();
            return canvas;
        }
    }
}
