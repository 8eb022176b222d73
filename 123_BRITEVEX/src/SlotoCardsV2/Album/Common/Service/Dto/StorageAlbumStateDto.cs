namespace BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto
{
    public class StorageAlbumStateDto
    {
        public int id;
        /// <summary>
        /// Коллекция состояний альбома на разные итерации.
        /// </summary>
        public StorageAlbumIterationStateDto[] albums;
    }
    
    public class StorageAlbumIterationStateDto
    {
        public int iteration;
        /// <summary>
        /// These are per-set card states for one iteration of the album.
        /// </summary>
        public SetStateDto[] sets;
    }
}
