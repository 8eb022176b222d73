/*
 * Holds one instance of each gallery event source, all created once in the constructor, so
 * presenters sharing this aggregator raise and subscribe to the same events. OpenSet and SwitchSet
 * carry a SetState; the others carry no data.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using Core.Events;

namespace BRITEVEX.SlotoCardsV2.Album.Root.Interactor
{
    public class GalleryEventAggregator : IGalleryEventAggregator
    {
        public GalleryEventAggregator()
        {
            SetInitialized = new EventSource();
            OpenSet = new EventSource<SetState>();
            SwitchSet = new EventSource<SetState>();
            CloseSet = new EventSource();
            CloseGallery = new EventSource();
            OpenFirstSet = new EventSource();
        }

        /// <summary>
        /// The properties are get-only, so a source is never replaced and subscriptions made early
        /// stay attached.
        /// </summary>
        public EventSource SetInitialized { get; }
        public EventSource<SetState> OpenSet { get; }
        public EventSource<SetState> SwitchSet { get; }
        public EventSource CloseSet { get; }
        public EventSource CloseGallery { get; }
        public EventSource OpenFirstSet { get; }
    }
}
