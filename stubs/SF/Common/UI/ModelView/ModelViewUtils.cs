// Stand-in for the framework's table helpers (SF.Common.UI.ModelView.ModelViewUtils): a table of the game over the
// binding, filling the viewport given.
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3.Widgets;

namespace SF.Common.UI.ModelView
{
    public static class ModelViewUtils
    {
        public static TableNode CreateTableNode(this Game game, DataViewBinding binding, Size viewportSize, float scale = 1f) =>
            new TableNode(game, binding) { ViewportSize = viewportSize };

        /// <summary>The same, for a binding given by its contract (the binding factories give one).</summary>
        public static TableNode CreateTableNode(this Game game, IDataViewBinding binding, Size viewportSize, float scale = 1f) =>
            CreateTableNode(game, (DataViewBinding)binding, viewportSize, scale);
    }
}
