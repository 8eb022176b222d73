/*
 * Groups the starter kit views on an album (progress bar, two expanded panels, prize preview) and
 * exposes the scene node they belong to.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.StarterKit.View
{
    public interface IAlbumStarterKitIndicationView
    {
        IStarterKitProgressBarView ProgressBarView { get; }

        IStarterKitExpandedPanelView ExpandedPanelView { get; }

        IStarterKitPrizePreviewView PrizePreviewView { get; }

        IStarterKitRecompletionExpandedPanelView ExpandedRecompletionPanelView { get; }

        AbstractNode Node { get; }
    }
}
