// Stand-in for the framework's ways a machine left panel is shown (BRITEVEX.LeftSideBar.PanelShowingMode).
namespace BRITEVEX.LeftSideBar
{
    public enum PanelShowingMode
    {
        Default,
        Widget,
        MachinesPanel,
        Jackpot,
        WidgetMode,
        ButtonsMode
    }
}
