/*
 * Bundles TutorialParameters with an IViewContext as two read-only properties.
 */
using SF.Common.UI;
using BRITEVEX.SlotoCards.Tutorial.API;

namespace BRITEVEX.SlotoCards.Tutorial.API
{
    public interface IGalleryTutorialContext
    {
        TutorialParameters Parameters { get; }
        IViewContext ViewContext { get; }
    }
}
