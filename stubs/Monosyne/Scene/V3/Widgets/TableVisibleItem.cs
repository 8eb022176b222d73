// Stand-in for the Monosyne engine's shown table item (Monosyne.Scene.V3.Widgets): a cell a table shows, its row and
// its scroll item view (TableNode.CurrentVisibleItems).
namespace Monosyne.Scene.V3.Widgets
{
    public class TableVisibleItem
    {
        public TableVisibleItem(System.Index index, SF.Common.UI.ModelView.V3.ScrollItemNode scrollItem)
        {
            Index = index;
            ScrollItem = scrollItem;
        }

        public System.Index Index { get; }

        public SF.Common.UI.ModelView.V3.ScrollItemNode ScrollItem { get; }
    }
}
