using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using Core.Events;

// ReSharper disable once CheckNamespace
namespace BRITEVEX.SlotoCardsV2.Album.Root.Interactor
{
    /// <summary>
    /// Gallery events for set navigation and closing.
    /// </summary>
    public interface IGalleryEventAggregator
    {
        EventSource SetInitialized { get; }
        /// <summary>
        /// Opening and switching sets carry the target set's state.
        /// </summary>
        EventSource<SetState> OpenSet { get; }
        EventSource<SetState> SwitchSet { get; }
        EventSource CloseSet { get; }
        EventSource CloseGallery { get; }
        EventSource OpenFirstSet { get; }
    }
}
