// Stand-in written from the program's callers: BRITEVEX.RegistrationReminders.API.Model.ShareParams is used here but not held by this program.

namespace BRITEVEX.RegistrationReminders.API.Model
{
    public partial class ShareParams
    {
        public ShareParams() { }
        public ShareParams(dynamic sharing, global::SF.Common.UI.IViewContext viewContext, global::System.Threading.CancellationToken disposeToken, dynamic share) { }
    }
}
