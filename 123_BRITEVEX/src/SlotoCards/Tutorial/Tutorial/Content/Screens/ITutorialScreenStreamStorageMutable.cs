/*
 * Adds SetStreams, so the same object can be given out read-only as ITutorialScreenStreamStorage.
 */
using System.Collections.Generic;
using System.IO;

namespace BRITEVEX.SlotoCards.Tutorial.Tutorial.Content.Screens
{
    interface ITutorialScreenStreamStorageMutable : ITutorialScreenStreamStorage
    {
        void SetStreams(IList<Stream> streams);
    }
}
