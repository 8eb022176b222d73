/*
 * Single-method contract that plays a coins animation.
 */
namespace BRITEVEX.PaymentPageFacelift.View.StoreBonus
{
    public interface ICoinsAnimation
    {
        void PlayCoinsAnimation();
    }
}
