/*
 * Adds showing and hiding of the change-floor tooltip to the chair glow view contract.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.SocialLift.Room.View.Contract
{
    public interface ISocialLiftChangeFloorTooltipView : ISocialLiftMachinesGlowView, IPresenterView
    {
        void ShowTooltipChangeFloor();

        void HideTooltipChangeFloor();
    }
}
