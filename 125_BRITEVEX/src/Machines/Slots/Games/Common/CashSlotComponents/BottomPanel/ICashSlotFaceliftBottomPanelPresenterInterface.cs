/*
 * Gives access to three bottom panel presenters of a cash slot: spin/stop, max bet and auto spin.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BottomPanel
{
    public interface ICashSlotFaceliftBottomPanelPresenterInterface
    {
        CashSlotSpinStopPresenter GetSpinStopPresenter();
        CashSlotMaxBetPresenter GetMaxBetPresenter();
        AutoSpinPresenter GetAutoSpinPresenter();
    }
}
