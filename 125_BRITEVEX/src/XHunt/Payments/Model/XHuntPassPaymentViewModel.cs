/*
 * Immutable data for the pass purchase screen: the price, the background image URL and the buy
 * button sprite, all set once in the constructor.
 */
using Monosyne.Sprite;

namespace BRITEVEX.XHunt.Payments.Model
{
    public class XHuntPassPaymentViewModel
    {
        public readonly SpriteFrameSheet BuyBtnBackground;
        public readonly string BackgroundUrl;
        public readonly double Cost;
        
        public XHuntPassPaymentViewModel(double cost, string backgroundUrl, SpriteFrameSheet spriteFrameSheet)
        {
            BackgroundUrl = backgroundUrl;
            BuyBtnBackground = spriteFrameSheet;
            Cost = cost;
        }
    }
}
