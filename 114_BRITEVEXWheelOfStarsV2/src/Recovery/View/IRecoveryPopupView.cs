/*
 * Declares a cancellable popup view that yields a bool result, plus one setter that picks its
 * button text from a bool.
 */
namespace BRITEVEX.WheelOfStarsV2.Recovery.View
{
    using Monosyne.Scene.V3;
    using SF.Common.Navigation;
    using SF.Common.UI;

    internal interface IRecoveryPopupView : IContentViewWithResult<bool, AbstractNode>, ICancellable
    {
        void SetButtonText(bool isClaimPrizes);
    }
}
