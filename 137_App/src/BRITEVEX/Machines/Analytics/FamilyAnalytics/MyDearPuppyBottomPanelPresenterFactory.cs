// Stand-in written from the program's callers: BRITEVEX.Machines.Analytics.FamilyAnalytics.MyDearPuppyBottomPanelPresenterFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Analytics.FamilyAnalytics
{
    public partial class MyDearPuppyBottomPanelPresenterFactory : global::BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory.DefaultFaceliftBottomPanelPresenterFactory
    {
    }
}
