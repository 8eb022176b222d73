/*
 * Groups the subviews of the album info area so a presenter can reach each one: the progress
 * indication, the album finish timer, the Wos and Ace indications, and a general indications
 * container in the bottom-right corner.
 */
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.View;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.WOS.View;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    public interface IAlbumInfoView
    {
        IAlbumProgressIndicationView ProgressIndicationView { get; }
        IAlbumEndTimerView AlbumFinishTimerView { get; }
        IAlbumWosIndicationView WosIndicationView { get; }
        IAlbumAceIndicationView AceIndicationView { get; }
        IIndicationsContainer BottomRightContainer { get; }
    }
}
