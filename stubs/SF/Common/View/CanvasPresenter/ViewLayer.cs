// Stand-in for the framework's slot canvas layers (SF.Common.View.CanvasPresenter.ViewLayer): where on a slot's screen
// a feature's view is shown.
namespace SF.Common.View.CanvasPresenter
{
    public enum ViewLayer
    {
        Overlay
    }
}
