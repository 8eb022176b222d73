// Stand-in for the framework's current view context contract (SF.Common.View.Communication.IObservableViewContext): the
// view context of the screen on top (lobby or machine), and whether a view may be shown on it now.
using SF.Common.UI;

namespace SF.Common.View.Communication
{
    public interface IObservableViewContext
    {
        IViewContext ViewContext { get; }

        bool CanViewContextShow { get; }

        /// <summary>Where the app is on the current view context's screen.</summary>
        SF.Common.GameState.ApplicationState ViewContextApplicationState { get; }

        /// <summary>Raised when the screen on top (its view context) changes.</summary>
        event System.Action ViewContextChanged;
    }
}
