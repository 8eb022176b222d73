using System.Diagnostics.CodeAnalysis;

namespace BRITEVEX.AlbumRecompletion.RecompletionV2.Popup.Presenter
{
#pragma warning disable CA1008
    /// <summary>
    /// Outcome of the restart popup: whether to restart and where to go next.
    /// </summary>
    internal enum RestartAlbumPopupResult
    {
        GoToAlbumWithRestart,
        CloseWithRestart,
        GoToAlbumSilent,
        CloseSilent,
        // The names the popup and the root presenter give these outcomes: closed after the new round started, closed
        // without one, the album shown after the new round started, the next album shown with no new round.
        StartNewCycle = CloseWithRestart,
        LeaveAlbum = CloseSilent,
        ShowAlbum = GoToAlbumWithRestart,
        Discard = GoToAlbumWithRestart,
        ShowNextAlbum = GoToAlbumSilent
    }
#pragma warning restore CA1008
}
