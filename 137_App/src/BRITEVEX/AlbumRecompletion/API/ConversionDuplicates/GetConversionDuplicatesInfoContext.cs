namespace BRITEVEX.AlbumRecompletion.API.ConversionDuplicates
{
    /// <summary>
    /// What "BRITEVEX.AlbumRecompletion"/"GetConversionDuplicatesInfo" is asked with: the album (a negative id
    /// stands for the current or pending album).
    /// </summary>
    public class GetConversionDuplicatesInfoContext
    {
        public GetConversionDuplicatesInfoContext(int albumId)
        {
            AlbumId = albumId;
        }

        public int AlbumId { get; }
    }
}
