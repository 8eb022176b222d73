using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Common.Storage
{
    /// <summary>
    /// Its own contract over the shared storage, so that this kind of completion gets its own registration.
    /// </summary>
    internal interface IRegularAlbumCompletedStorage : IAlbumCompletedStorage
    {
    }
}
