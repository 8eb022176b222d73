using SF.Common.UI;

namespace BRITEVEX.AlbumRecompletion.API
{
    /// <summary>
    /// What "BRITEVEX.AlbumRecompletion"/"OpenAlbumRecompletion" is sent with: the view context the recompletion
    /// screens are shown in.
    /// </summary>
    public interface IAlbumRecompletionContext
    {
        IViewContext ViewContext { get; }
    }
}
