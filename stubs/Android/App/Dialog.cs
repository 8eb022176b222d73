// Stand-in for Android.App.Dialog: a dialog over an activity; Show and Dismiss set whether it is showing.
using Android.Content;

namespace Android.App
{
    public partial class Dialog : Java.Lang.Object
    {
        public Dialog(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        /// <summary>The text the dialog shows.</summary>
        public string Message { get; set; }

        public bool IsShowing { get; private set; }

        public virtual void Show() => IsShowing = true;

        public virtual void Dismiss() => IsShowing = false;
    }
}
