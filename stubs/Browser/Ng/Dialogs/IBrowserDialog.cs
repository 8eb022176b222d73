// Stand-in for Browser.Ng.Dialogs.IBrowserDialog and its web view control (the maker's in-app browser dialog): a
// dialog showing one page at a time; the control reports each navigation, and the dialog reports being closed.
using System;

namespace Browser.Ng.Dialogs
{
    public interface IBrowserDialog
    {
        /// <summary>Raised when the dialog is closed, by the player or by Close.</summary>
        event Action Closed;

        IBrowserControl Control { get; }

        /// <summary>The largest size the dialog may take on this screen.</summary>
        Models.Size MaxSize { get; }

        Models.Rectangle Bounds { get; set; }

        void Show();

        void Close();
    }

    public interface IBrowserControl
    {
        /// <summary>Raised before the control loads a URL (the first page and every redirect or link followed).</summary>
        event Action<NavigatingEventArgs> UrlNavigating;

        /// <summary>Raised once a page has loaded.</summary>
        event Action<string> UrlNavigated;

        /// <summary>Raised when a page cannot be loaded.</summary>
        event Action UrlNavigationFailed;

        /// <summary>The URL of the page shown or being loaded.</summary>
        string Url { get; }
    }
}
