// Stand-in written from the program's callers: BRITEVEX.EventBusExtensions.Commands.ShowAlbumsArchiveParams is used here but not held by this program.

namespace BRITEVEX.EventBusExtensions.Commands
{
    public partial class ShowAlbumsArchiveParams
    {
        public ShowAlbumsArchiveParams() { }
        public ShowAlbumsArchiveParams(global::SF.Common.UI.IViewContext viewContext, global::System.Threading.CancellationToken cancellationToken, int albumId) { }
    }
}
