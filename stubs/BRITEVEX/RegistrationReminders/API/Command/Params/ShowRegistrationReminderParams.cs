// Stand-in for the registration reminders' bus command parameters (BRITEVEX.RegistrationReminders.API.Command.Params):
// what triggered the reminder, where to show it, and the caller's stop token.
using System.Threading;
using BRITEVEX.RegistrationReminders.API.Model;
using SF.Common.UI;

namespace BRITEVEX.RegistrationReminders.API.Command.Params
{
    public class ShowRegistrationReminderParams
    {
        public ShowRegistrationReminderParams(RegistrationReminderTriggers trigger, IViewContext viewContext, CancellationToken stopToken)
        {
            Trigger = trigger;
            ViewContext = viewContext;
            StopToken = stopToken;
        }

        public RegistrationReminderTriggers Trigger { get; }
        public IViewContext ViewContext { get; }
        public CancellationToken StopToken { get; }
    }
}
