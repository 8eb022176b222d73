/*
 * Chair glow control per machine id, plus one call that stops every glow.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.SocialLift.Room.View.Contract
{
    public interface ISocialLiftMachinesGlowView : IPresenterView
    {
        void PlayChairGlowAnimation(int machineId);

        void StopChairGlowAnimation(int machineId);

        void StopAllChairGlowAnimation();
    }
}
