// Stand-in for Android.Content dialog callbacks (IDialogInterface and its listeners) and ActivityNotFoundException.
namespace Android.Content
{
    /// <summary>
    /// Empty, unlike Android's DialogInterface, which declares cancel and dismiss.
    /// </summary>
    public interface IDialogInterface
    {
    }

    public interface IDialogInterfaceOnClickListener
    {
        void OnClick(IDialogInterface dialog, int which);
    }

    public interface IDialogInterfaceOnCancelListener
    {
        void OnCancel(IDialogInterface dialog);
    }
}

namespace Android.Content
{
    public class ActivityNotFoundException : System.Exception
    {
        public ActivityNotFoundException(string message) : base(message) { }
    }
}
