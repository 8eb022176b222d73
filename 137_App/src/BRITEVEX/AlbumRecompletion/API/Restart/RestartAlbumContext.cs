using SF.Common.UI;

namespace BRITEVEX.AlbumRecompletion.API.Restart
{
    /// <summary>
    /// Sent with "StartNewAlbumRound" when a completed album may be played again.
    /// </summary>
    public class RestartAlbumContext : IRestartAlbumContext
    {
        public RestartAlbumContext(IViewContext viewContext)
        {
            ViewContext = viewContext;
        }

        public IViewContext ViewContext { get; }
    }
}
