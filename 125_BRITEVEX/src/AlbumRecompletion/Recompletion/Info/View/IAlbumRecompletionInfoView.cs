/*
 * Cancellable recompletion info view with a result; its one own member receives the screen URL to
 * show.
 */
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Info.View
{
    public interface IAlbumRecompletionInfoView : IContentViewWithResult<Monosyne.Unit, AbstractNode>, ICancellable
    {
        [UsedImplicitly]
        void SetScreenUrl(string screenUrl);
    }
}
