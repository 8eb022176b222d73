/*
 * Contract for the shared gallery events: opening, switching and closing a set, set
 * initialization, opening the first set, and closing the gallery.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using Core.Events;

namespace BRITEVEX.SlotoCardsV2.Album.Root.Interactor
{
    public interface IGalleryEventAggregator
    {
        EventSource SetInitialized { get; }
        EventSource<SetState> OpenSet { get; }
        EventSource<SetState> SwitchSet { get; }
        EventSource CloseSet { get; }
        EventSource CloseGallery { get; }
        EventSource OpenFirstSet { get; }
    }
}
