/*
 * Holds the screen image streams set by the loading step; ScreensStreams stays null until
 * SetStreams is first called.
 */
using System.Collections.Generic;
using System.IO;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Storage
{
    internal class TutorialScreenStreamStorage : ITutorialScreenStreamStorageMutable
    {
        public IList<Stream> ScreensStreams { get; private set; }

        public void SetStreams(IList<Stream> streams)
        {
            ScreensStreams = streams;
        }
    }
}
