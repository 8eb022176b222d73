using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.Album.Archive.Interactor
{
    /// <summary>
    /// The node of the background behind the archive's slider of past albums (registered by the archive configuration; no view in the build resolves it).
    /// </summary>
    public class ArchivedAlbumsSliderBg : ContainerNode
    {
        public ArchivedAlbumsSliderBg(Game game) : base(game)
        {
        }
    }
}
