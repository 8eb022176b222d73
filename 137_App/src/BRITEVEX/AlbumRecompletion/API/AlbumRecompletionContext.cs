using SF.Common.UI;

namespace BRITEVEX.AlbumRecompletion.API
{
    /// <summary>
    /// The album's recompletion indication sends this with "OpenAlbumRecompletion".
    /// </summary>
    public class AlbumRecompletionContext : IAlbumRecompletionContext
    {
        public AlbumRecompletionContext(IViewContext viewContext)
        {
            ViewContext = viewContext;
        }

        public IViewContext ViewContext { get; }
    }
}
