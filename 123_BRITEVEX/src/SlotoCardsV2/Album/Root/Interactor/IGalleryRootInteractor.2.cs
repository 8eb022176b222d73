using BRITEVEX.SlotoCardsV2.Album.Common.Storage;

// ReSharper disable once CheckNamespace
namespace BRITEVEX.SlotoCardsV2.Album.Root.Interactor
{
    /// <summary>
    /// Supplies the gallery with the current collection info.
    /// </summary>
    public interface IGalleryRootInteractor
    {
        ICollectionInfo GetCollectionInfo();
    }
}
