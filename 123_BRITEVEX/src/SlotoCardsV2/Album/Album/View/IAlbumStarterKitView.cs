using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    /// <summary>
    /// Holds the starter kit nodes; Clear removes earlier nodes before new ones are added.
    /// </summary>
    public interface IAlbumStarterKitView
    {
        void AddChildNode(AbstractNode node);
        void Clear();
    }
}
