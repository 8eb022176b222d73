/*
 * Shows or hides the change-floor tooltip; each call takes a bool, showByMaster or hideByMaster.
 */
namespace BRITEVEX.SocialLift.Room.View.Presenter
{
    public interface ISocialLiftChangeFloorTooltipPresenter
    {
        void ShowChangingFloorTooltip(bool showByMaster);

        void HideChangingFloorTooltip(bool hideByMaster);
    }
}
