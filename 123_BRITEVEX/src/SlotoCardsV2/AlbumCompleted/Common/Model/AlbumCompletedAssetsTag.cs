/*
 * Remote assets tag the loading flow requests and waits for.
 */
namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model
{
    public class AlbumCompletedAssetsTag
    {
        public const string AlbumCompletedTag = "slotocardsv2_album_completed";
    }
}
