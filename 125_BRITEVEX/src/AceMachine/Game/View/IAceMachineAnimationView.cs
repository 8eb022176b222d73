/*
 * Declares calls that start machine, coin and auto-spin coin animations using the two animation
 * enums, plus calls to stop the coins and reset all animations.
 */
namespace BRITEVEX.AceMachine.Game.View
{
    public interface IAceMachineAnimationView
    {
        void StartMachineAnimation(AceMachineAnimation animation);
        void StartCoinsAnimation(CoinsAnimation animation);
        void StartAutoSpinCoinsAnimation(CoinsAnimation animation);
        void StopCoinsAnimation();
        void ResetAnimations();
    }
}
