/*
 * Logs a click on the Wos indication.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Analytics
{
    public interface IAlbumIndicationAnalytics
    {
        void LogOnWosIndicationClick();
    }
}
