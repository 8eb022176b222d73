/*
 * Confirmation dialog outcomes, with Accepted at zero, and an onboarding view producing Unit that
 * displays a balance.
 */
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.SlotoBucks.View
{
    public enum ConfirmationDialogResult
    {
        Accepted,
        Declined,
        Cancelled
    }

    public interface IOnboardingTutorialView : IContentViewWithResult<Unit, AbstractNode>
    {
        void SetBalance(double balance);
    }
}
