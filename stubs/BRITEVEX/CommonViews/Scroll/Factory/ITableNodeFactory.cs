// Stand-in for the framework's table factory contract (BRITEVEX.CommonViews.Scroll.Factory.ITableNodeFactory): a table
// over a binding (a DataViewBinding), with the cell size and columns given.
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.CommonViews.Scroll.Factory
{
    public interface ITableNodeFactory
    {
        TableNode Create(IDataViewBinding binding, Size itemSize, int columnsCount);

        /// <summary>A table of one column in a viewport of the size given, each row as tall as its view.</summary>
        TableNode Create(IDataViewBinding binding, Size viewportSize);

        /// <summary>The same, its cells scaled (only kept: nothing is drawn here).</summary>
        TableNode Create(IDataViewBinding binding, Size viewportSize, float scale);
    }
}
