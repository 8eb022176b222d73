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
        CloseSilent
    }
#pragma warning restore CA1008
}
