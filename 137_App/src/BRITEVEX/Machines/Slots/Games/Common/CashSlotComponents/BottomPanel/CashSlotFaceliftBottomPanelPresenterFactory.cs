// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BottomPanel.CashSlotFaceliftBottomPanelPresenterFactory
// is used here but not held by this program: the cash slots' facelift presenter factory (the default one), made with the feature
// ids whose presenters the max-bet and spin/stop buttons wait for.
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BottomPanel
{
    public class CashSlotFaceliftBottomPanelPresenterFactory : DefaultFaceliftBottomPanelPresenterFactory
    {
        public CashSlotFaceliftBottomPanelPresenterFactory(string[] featureIdsForMaxBetPresenter, string[] featureIdsForSpinStopPresenter)
        {
            FeatureIdsForMaxBetPresenter = featureIdsForMaxBetPresenter;
            FeatureIdsForSpinStopPresenter = featureIdsForSpinStopPresenter;
        }

        protected string[] FeatureIdsForMaxBetPresenter { get; }

        protected string[] FeatureIdsForSpinStopPresenter { get; }
    }
}
