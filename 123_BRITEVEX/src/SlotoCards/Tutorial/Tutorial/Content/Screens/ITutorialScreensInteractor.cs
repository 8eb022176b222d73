/*
 * Internal; reports an image count and returns a Stream for each page index.
 */
using System.IO;

namespace BRITEVEX.SlotoCards.Tutorial.Tutorial.Content.Screens
{
    interface ITutorialScreensInteractor
    {
        int ImageCount { get; }
        Stream GetImageStream(int pageIndex);
    }
}
