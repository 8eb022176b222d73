/*
 * Read-only view of a list of screen streams; a mutable interface extends it.
 */
using System.Collections.Generic;
using System.IO;

namespace BRITEVEX.SlotoCards.Tutorial.Tutorial.Content.Screens
{
    interface ITutorialScreenStreamStorage
    {
        IList<Stream> ScreensStreams { get; }
    }
}
