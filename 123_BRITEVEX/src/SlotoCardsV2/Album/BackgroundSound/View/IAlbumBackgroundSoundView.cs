/*
 * A cancellable content view for album background sound, with play and pause.
 */
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.Album.BackgroundSound.View
{
    public interface IAlbumBackgroundSoundView : IContentViewWithResult<Unit, AbstractNode>, ICancellable
    {
        void Play();
        void Pause();
    }
}
