/*
 * Room tutorial presenter: to the change-floor tooltip contract it adds a chair glow for an array
 * of free machine ids, an awaitable seat-machine tooltip and HideSeatTutorial, and exposes its
 * container and ISocialLiftRoomTutorialView, whose glow method takes a single id.
 */
using BRITEVEX.SocialLift.Room.View.Contract;
using BRITEVEX.SocialLift.Room.View.Presenter;
using Monosyne.Scene.V3;
using System.Threading.Tasks;

namespace BRITEVEX.SocialLift.Room.Tutorial.Presenter
{
    public interface ISocialLiftRoomTutorialPresenter : ISocialLiftChangeFloorTooltipPresenter
    {
        void PlayChairGlowAnimation(int[] freeMachineIds);

        Task ShowTooltipSeatMachine();

        void HideSeatTutorial();

        ContainerNode ViewContainer { get; }

        ISocialLiftRoomTutorialView View { get; }
    }
}
