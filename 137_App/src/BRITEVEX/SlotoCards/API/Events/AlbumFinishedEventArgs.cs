using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;

namespace BRITEVEX.SlotoCards.API.Events
{
    /// <summary>
    /// A legacy album completed: the album and the server's completion info with its coin bonus.
    /// </summary>
    public class AlbumFinishedEventArgs
    {
        public AlbumFinishedEventArgs(AlbumModel albumModel, AlbumCompleteInfo info)
        {
            AlbumModel = albumModel;
            Info = info;
        }

        public AlbumModel AlbumModel { get; }
        public AlbumCompleteInfo Info { get; }
    }
}
