/*
 * Filler contract: fill with a stamp count and per-stamp types, check CanBeFilled against a card
 * maximum, and highlight the last stamp.
 */
using BRITEVEX.StampCards.Api;

namespace BRITEVEX.StampCards.View.Presenter.Interfaces
{
    public interface IStampCardsFiller
    {
        bool IsLastStamp
        {
            get;
        }

        void FillWithStamps(int stampsAmount, StampType[] stampTypes);

        bool CanBeFilled(int maxStampsOnCard);
        void HighlightLastStamp();
    }
}
