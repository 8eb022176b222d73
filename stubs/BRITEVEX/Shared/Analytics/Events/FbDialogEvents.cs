// Stand-in for the framework's social permission dialogs' event-stream events (BRITEVEX.Shared.Analytics.Events): the
// dialog kinds and the dialog shown, completed or cancelled (125/MegaBonus's friends permission popups).
using BRITEVEX.Analytics.EventStreaming.Events;
using EventStreaming;

namespace BRITEVEX.Shared.Analytics.Events
{
    public enum FbDialogTypes
    {
        FbDialogTypeMegabonus,
        FbDialogTypeMegabonusReminder,
        MegaBonusForFriends,
        AskRecipientsWithoutMessageDialog
    }

    public static class PreloginFbDialogsEvents
    {
        public static EventStreamEvent PreLoginFbDialogImpressionSuccess(FbDialogTypes dialog) =>
            ES.Event(nameof(PreLoginFbDialogImpressionSuccess), ("dialogType", dialog.ToString()));

        public static EventStreamEvent PreLoginFbDialogActionCompleted(FbDialogTypes dialog) =>
            ES.Event(nameof(PreLoginFbDialogActionCompleted), ("dialogType", dialog.ToString()));

        public static EventStreamEvent PreLoginFbDialogActionCancel(FbDialogTypes dialog) =>
            ES.Event(nameof(PreLoginFbDialogActionCancel), ("dialogType", dialog.ToString()));
    }
}
