/*
 * Java-visible dialog listener that runs one action both when any dialog button is clicked and
 * when the dialog is cancelled. The 'which' argument is ignored.
 */
using Android.Content;

namespace BRITEVEX.XA.Common.Callbacks
{
	internal class DialogEventListener : Java.Lang.Object, IDialogInterfaceOnClickListener, IDialogInterfaceOnCancelListener
	{
		readonly System.Action _action;

		public DialogEventListener(System.Action action)
		{
			_action = action;
		}

		public void OnClick(IDialogInterface dialog, int which)
		{
			_action.Invoke();
		}

		public void OnCancel(IDialogInterface dialog)
		{
			_action.Invoke();
		}
	}
}
