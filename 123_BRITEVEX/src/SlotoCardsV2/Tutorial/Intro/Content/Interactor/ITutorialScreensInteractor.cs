/*
 * Exposes the number of tutorial screen images and a stream for a given page index.
 */
using System.IO;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Interactor
{
    internal interface ITutorialScreensInteractor
    {
        int ImageCount { get; }

        Stream GetImageStream(int pageIndex);
    }
}
