using SF.Common.UI;

namespace BRITEVEX.AlbumRecompletion.API.Restart
{
    /// <summary>
    /// What "BRITEVEX.AlbumRecompletion"/"StartNewAlbumRound" is sent with: the view context the restart popup is
    /// shown in.
    /// </summary>
    public interface IRestartAlbumContext
    {
        IViewContext ViewContext { get; }
    }
}
