using SF.Common.UI;

namespace BRITEVEX.AlbumRecompletion.API.ConversionDuplicates
{
    /// <summary>
    /// Sent with "StartConversionDuplicates" by the album's conversion indication and the conversion banner's action.
    /// </summary>
    public class ConversionDuplicatesContext : IConversionDuplicatesContext
    {
        public ConversionDuplicatesContext(IViewContext viewContext, int albumId)
        {
            ViewContext = viewContext;
            AlbumId = albumId;
        }

        public IViewContext ViewContext { get; }
        public int AlbumId { get; }
    }
}
