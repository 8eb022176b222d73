/*
 * Shows album collect progress as a ready-made string.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    public interface IAlbumProgressIndicationView
    {
        void SetCollectProgress(string progressStr);
    }
}
