// Stand-in for the Monosyne engine's table content view (Monosyne.Scene.V3.Widgets): what holds a table's cells as they
// scroll; while it blocks events, none reaches a cell.
namespace Monosyne.Scene.V3.Widgets
{
    public class TableContentView
    {
        public bool BlockEvents { get; set; }
    }
}
