// Stand-in for the Monosyne engine's item-to-view binding (Monosyne.MVC.DataViewBinding): gives a table the view that
// shows an item (bound to it), and takes a view back when the table no longer shows it.
using Monosyne.Scene.V3;

namespace Monosyne.MVC
{
    public abstract class DataViewBinding : IDataViewBinding
    {
        /// <summary>A view showing the item; tag is the item's place in the table.</summary>
        public abstract AbstractNode GetView(object item, int tag);

        /// <summary>A view showing the item in the table's cell at the row and column; tag is the item's place.</summary>
        public virtual AbstractNode GetView(object item, int row, int column, int tag) => GetView(item, tag);

        /// <summary>The view is no longer shown; it may be given again for another item.</summary>
        public abstract void ReleaseView(AbstractNode view);
    }
}
