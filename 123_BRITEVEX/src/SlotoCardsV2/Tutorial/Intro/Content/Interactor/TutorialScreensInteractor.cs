/*
 * Gives the screens presenter indexed access to the screenshot streams in the shared storage. It
 * returns null when nothing was loaded or the index is past the end.
 */
using System.IO;
using Linq.Extras;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Storage;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Interactor
{
    internal class TutorialScreensInteractor : ITutorialScreensInteractor
    {
        private readonly ITutorialScreenStreamStorage _storage;

        public TutorialScreensInteractor(ITutorialScreenStreamStorage storage)
        {
            _storage = storage;
        }

        public Stream GetImageStream(int pageIndex)
        {
            // With three streams, indexes 0 to 2 return a stream and index 3 returns null.
            if (_storage.ScreensStreams.IsNullOrEmpty() || pageIndex >= ImageCount)
            {
                return null;
            }

            return _storage.ScreensStreams[pageIndex];
        }

        public int ImageCount => _storage.ScreensStreams.Count;
    }
}
