// Stand-in for the framework's overlay factory contract whose overlay can carry a text (SF.Common.View); OverlayFactory
// implements it.
namespace SF.Common.View
{
    public interface IOverlayFactoryWithText : IOverlayFactory
    {
        /// <summary>The overlay of a purchase that is going on, whose text shows after the delay (ms).</summary>
        IOverlayFactory WithPurchaseInProcessText(int textDelayMs);
    }
}
