/*
 * Stamp view contract exposing its node and three display states: full, empty, last.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.StampCards.View.PaymentPageFacelift
{
    public interface IPaymentPageFaceliftStampView
    {
        AbstractNode Node
        {
            get;
        }

        void ShowFull();
        void ShowEmpty();
        void ShowLast();
    }
}
