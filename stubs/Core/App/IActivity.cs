// Stand-in written from the program's callers: Core.App.IActivity is used here but not held by this program.

namespace Core.App
{
    public partial interface IActivity
    {
        event global::System.Action<global::Android.Content.Intent> HandleIntentRequested;
    }
}
