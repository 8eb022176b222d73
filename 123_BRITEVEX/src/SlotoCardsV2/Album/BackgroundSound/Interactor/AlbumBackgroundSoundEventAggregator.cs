/*
 * Holds one bool event source, created once and exposed read-only, through which callers ask the
 * album background sound to play or pause.
 */
namespace BRITEVEX.SlotoCardsV2.Album.BackgroundSound.Interactor
{
    using global::Core.Events;

    public class AlbumBackgroundSoundEventAggregator : IAlbumBackgroundSoundEventAggregator
    {
        public AlbumBackgroundSoundEventAggregator()
        {
            ToggleSound = new EventSource<bool>();
        }

        public EventSource<bool> ToggleSound { get; }
    }
}
