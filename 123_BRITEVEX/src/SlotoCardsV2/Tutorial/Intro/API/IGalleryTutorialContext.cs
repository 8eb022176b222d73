/*
 * Context passed to tutorial building, showing and video checks: album id, an intro flag, an
 * iteration, and the UI view context.
 */
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.API
{
    public interface IGalleryTutorialContext
    {
        int AlbumId { get; }

        bool IsIntro { get; }

        IViewContext ViewContext { get; }

        int Iteration { get; }
    }
}
