/*
 * Adds to the screen stream storage a method that takes a list of streams.
 */
using System.Collections.Generic;
using System.IO;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Storage
{
    internal interface ITutorialScreenStreamStorageMutable : ITutorialScreenStreamStorage
    {
        void SetStreams(IList<Stream> streams);
    }
}
