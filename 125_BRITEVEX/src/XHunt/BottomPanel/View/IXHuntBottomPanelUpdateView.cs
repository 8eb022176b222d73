/*
 * Shared by the bottom panel views to set their buttons from pass visibility and trigger
 * availability.
 */
namespace BRITEVEX.XHunt.BottomPanel.View
{
    public interface IXHuntBottomPanelUpdateView
    {
        void SetButtonsState(bool showPass, bool hasTriggers);
    }
}
