using SF.Common.UI;

namespace BRITEVEX.AlbumRecompletion.API.ConversionDuplicates
{
    /// <summary>
    /// What "BRITEVEX.AlbumRecompletion"/"StartConversionDuplicates" is sent with: where the conversion popups are
    /// shown and the album whose duplicate cards are converted.
    /// </summary>
    public interface IConversionDuplicatesContext
    {
        IViewContext ViewContext { get; }
        int AlbumId { get; }
    }
}
