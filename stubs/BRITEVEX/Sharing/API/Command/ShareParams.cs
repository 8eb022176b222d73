// Stand-in written from the program's callers: BRITEVEX.Sharing.API.Command.ShareParams is used here but not held by this program.

namespace BRITEVEX.Sharing.API.Command
{
    public partial class ShareParams
    {
        public ShareParams() { }
        public ShareParams(dynamic sharing, global::SF.Common.View.ViewContext viewContext, global::System.Threading.CancellationToken stopToken, dynamic winOpportunity) { }
    }
}
