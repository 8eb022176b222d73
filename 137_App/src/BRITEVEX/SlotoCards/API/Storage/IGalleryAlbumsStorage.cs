using SF.Common;

namespace BRITEVEX.SlotoCards.API.Storage
{
    /// <summary>
    /// The ids of the albums the player holds, read-only; GalleryAlbumsStorage writes them through IGalleryStorageMutable.
    /// </summary>
    public interface IGalleryAlbumsStorage
    {
        IReadOnlyObservableCollection<int> Albums { get; }
    }
}
