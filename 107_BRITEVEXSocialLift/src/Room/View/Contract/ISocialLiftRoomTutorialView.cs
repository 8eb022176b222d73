/*
 * Tutorial view: a machine count and an awaitable seat-machine tooltip with its hide; its glow
 * members repeat ISocialLiftMachinesGlowView's signatures, so one public method in an implementing
 * class satisfies both declarations.
 */
using BRITEVEX.Presenters.Presenter;
using System.Threading.Tasks;

namespace BRITEVEX.SocialLift.Room.View.Contract
{
    public interface ISocialLiftRoomTutorialView : ISocialLiftChangeFloorTooltipView, ISocialLiftMachinesGlowView, IPresenterView
    {
        int MachineCount { get; }

        void PlayChairGlowAnimation(int machineId);

        void StopChairGlowAnimation(int machineId);

        void StopAllChairGlowAnimation();

        Task ShowTooltipSeatMachine();

        void HideTooltipSeatMachine();
    }
}
