// Stand-in for the framework's vertical table layout (BRITEVEX.CommonViews.Scroll.WidgetExtensions.Containers.Table):
// one column of rows in a viewport of the size given, each row as tall as RowHeight; a table factory builds a table
// over a binding with it (its viewport; the row height is kept, nothing is drawn here).
using BRITEVEX.CommonViews.Scroll.Factory;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.CommonViews.Scroll.WidgetExtensions.Containers.Table
{
    public class VerticalLayoutParams
    {
        public VerticalLayoutParams(Size viewportSize)
        {
            ViewportSize = viewportSize;
        }

        public Size ViewportSize { get; }

        public int RowHeight { get; set; }
    }

    public static class TableNodeFactoryLayoutExtensions
    {
        public static TableNode Create(this ITableNodeFactory factory, IDataViewBinding binding, VerticalLayoutParams layout) =>
            factory.Create(binding, layout.ViewportSize);
    }
}
