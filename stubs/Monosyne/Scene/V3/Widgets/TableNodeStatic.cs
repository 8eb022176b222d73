// Stand-in for the engine's table helpers (Monosyne.Scene.V3.Widgets.TableNodeStatic): a table over the binding whose
// cells have the item's size.
namespace Monosyne.Scene.V3.Widgets
{
    public static class TableNodeStatic
    {
        public static TableNode CreateTableNode(Game game, Monosyne.MVC.DataViewBinding binding, Size itemSize, int columnsCount, bool vertical) =>
            new TableNode(game, binding)
            {
                DefaultColumnWidth = itemSize.Width,
                DefaultRowHeight = itemSize.Height
            };
    }
}
