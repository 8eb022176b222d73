/*
 * Publishes bool-valued sound toggle events through ToggleSound.
 */
using Core.Events;

namespace BRITEVEX.SlotoCardsV2.Album.BackgroundSound.Interactor
{
    public interface IAlbumBackgroundSoundEventAggregator
    {
        EventSource<bool> ToggleSound { get; }
    }
}
