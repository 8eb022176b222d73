namespace BRITEVEX.SlotoCardsV2.Album.Archive.Service.Dto
{
    /// <summary>
    /// The server's answer to the albums archive: the ids of the player's past albums.
    /// </summary>
    public class ArchiveDto
    {
        public int[] albums = new int[0];
    }
}
