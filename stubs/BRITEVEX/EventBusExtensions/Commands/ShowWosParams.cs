// Stand-in written from the program's callers: BRITEVEX.EventBusExtensions.Commands.ShowWosParams is used here but not held by this program.

namespace BRITEVEX.EventBusExtensions.Commands
{
    public partial class ShowWosParams
    {
        public ShowWosParams() { }
        public ShowWosParams(global::SF.Common.UI.IViewContext arg0, int albumId, int collectionId, dynamic shinyAlbumInfo) { }
    }
}
