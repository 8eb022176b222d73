/*
 * Exposes an IsLastStamp flag and a method that highlights the last stamp.
 */
namespace BRITEVEX.StampCards.View.Presenter.Interfaces
{
    public interface ILastStampHighlighter
    {
        bool IsLastStamp
        {
            get;
        }

        void HighlightLastStamp();
    }
}
