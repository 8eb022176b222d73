/*
 * Gives read access to the stored list of tutorial screen streams.
 */
using System.Collections.Generic;
using System.IO;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Storage
{
    internal interface ITutorialScreenStreamStorage
    {
        IList<Stream> ScreensStreams { get; }
    }
}
