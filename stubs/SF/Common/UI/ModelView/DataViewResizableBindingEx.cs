// Stand-in for the framework's binding of resizable items (SF.Common.UI.ModelView.DataViewResizableBindingEx): an
// item-to-view binding whose views may be of different sizes.
namespace SF.Common.UI.ModelView
{
    public class DataViewResizableBindingEx : DataViewBindingEx
    {
    }
}
