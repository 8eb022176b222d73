/*
 * Sets the jackpot multiplier texts and plays the jackpot animations, each taking an inner-circle
 * flag.
 */
namespace BRITEVEX.DoubleMgap.View
{
    public interface IDoubleMiniGameAfterPurchaseJackpotMultiplierView
    {
        void SetJpX2Multiplier(string value);
        void SetJpX3Multiplier(string value);
        void AnimateAny3(bool isInnerCircle);
         void Animate2Jackpots( bool isInnerCircle);
         void Animate3Jackpots( bool isInnerCircle);
    }
}
