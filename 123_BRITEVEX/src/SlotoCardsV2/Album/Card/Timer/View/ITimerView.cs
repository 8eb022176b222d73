/*
 * Views that show a timer, including the Wos indication, album end and card info views, receive a
 * ready-made timer string here.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Card.Timer.View
{
    public interface ITimerView
    {
        void SetTimer(string timerString);
    }
}
