/*
 * Exposes a SkipButtonPresenter to callers that need the skip button.
 */
using BRITEVEX.Machines.Slots.Components.ProgressPanel;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Interfaces
{
    public interface ISkipButtonPresenterAvailable
    {
        SkipButtonPresenter SkipButtonPresenter { get; }
    }
}
