// Stand-in for the framework's view context lookup (SF.Common.UI.ViewContext.IViewContextProvider): finds a view
// context by the id it was made with, so a feature can show its views where a caller (by that id) asked.
namespace SF.Common.UI.ViewContext
{
    public interface IViewContextProvider
    {
        bool TryGet(string viewContextId, out IViewContext viewContext);
    }
}
