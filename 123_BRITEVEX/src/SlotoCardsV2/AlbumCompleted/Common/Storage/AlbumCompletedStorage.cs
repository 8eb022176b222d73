/*
 * Keeps completed-album infos in memory in the order they are added.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Storage
{
    internal class AlbumCompletedStorage : IAlbumCompletedStorage
    {
        private readonly List<AlbumCompletedInfo> _completedAlbumsInfo = new List<AlbumCompletedInfo>();
        
        public IReadOnlyList<AlbumCompletedInfo> CompletedAlbumsInfo => _completedAlbumsInfo;
        
        /// <summary>
        /// There is no duplicate check, and the read-only view is the live list, so readers see
        /// later additions.
        /// </summary>
        public void AddCompletedAlbum(AlbumCompletedInfo completedAlbum)
        {
            _completedAlbumsInfo.Add(completedAlbum);
        }
    }
}
