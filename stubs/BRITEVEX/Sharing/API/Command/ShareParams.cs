// Stand-in for BRITEVEX.Sharing.API.Command.ShareParams (the framework's sharing contract): what the "Share" command
// shares, in which view and for which registration-reminder trigger.
using System.Threading;
using BRITEVEX.RegistrationReminders.API.Model;
using BRITEVEX.Sharing.API.Model;
using SF.Common.UI;

namespace BRITEVEX.Sharing.API.Command
{
    public class ShareParams
    {
        public ShareParams(ISharing sharing, IViewContext viewContext, CancellationToken token, RegistrationReminderTriggers trigger)
        {
            Sharing = sharing;
            ViewContext = viewContext;
            Token = token;
            Trigger = trigger;
        }

        /// <summary>A share with no registration-reminder trigger.</summary>
        public ShareParams(ISharing sharing, IViewContext viewContext, CancellationToken token)
            : this(sharing, viewContext, token, default(RegistrationReminderTriggers))
        {
        }

        public ISharing Sharing { get; }

        public IViewContext ViewContext { get; }

        public CancellationToken Token { get; }

        public RegistrationReminderTriggers Trigger { get; }
    }
}
