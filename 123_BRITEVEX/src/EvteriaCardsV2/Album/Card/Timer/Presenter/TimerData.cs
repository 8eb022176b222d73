/*
 * Holds one countdown length, which TimerPresenter reads as milliseconds.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Card.Timer.Presenter
{
    internal class TimerData
    {
        public TimerData(float duration)
        {
            Duration = duration;
        }

        public float Duration { get; }
    }
}
