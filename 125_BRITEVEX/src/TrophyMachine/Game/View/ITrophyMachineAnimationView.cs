/*
 * Coin animation sizes from None to Huge, and a view that starts them for regular or auto spins,
 * stops them and resets animations.
 */
namespace BRITEVEX.TrophyMachine.Game.View
{
    public enum CoinsAnimation
    {
        None,
        SmallSingle,
        Small,
        Big,
        Huge
    }
    
    public interface ITrophyMachineAnimationView
    {
        void StartCoinsAnimation(CoinsAnimation animation);
        void StartAutoSpinCoinsAnimation(CoinsAnimation animation);
        void StopCoinsAnimation();
        void ResetAnimations();
    }
}
