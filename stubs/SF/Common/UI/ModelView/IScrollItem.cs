// Stand-in for the framework's scroll item mark (SF.Common.UI.ModelView.IScrollItem): a view that a scroll shows as an item.
namespace SF.Common.UI.ModelView
{
    public interface IScrollItem
    {
    }
}
