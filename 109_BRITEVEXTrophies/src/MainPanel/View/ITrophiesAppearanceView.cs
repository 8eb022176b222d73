/*
 * Contract for a view that plays show, close and hide animations for a given trophy state.
 */
using BRITEVEX.Trophies.Common.Model;

namespace BRITEVEX.Trophies.MainPanel.View
{
    public interface ITrophiesAppearanceView
    {
        void ShowAnimation(TrophiesState state);
        void CloseAnimation(TrophiesState state);
        void HideAnimation(TrophiesState state);
    }
}
