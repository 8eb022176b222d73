/*
 * Picks the mini-game button state from target and actual stamp counts. One short gives LastStamp,
 * half gives HalfWayThere, other shortfalls give FillToPlay, and reaching the target gives
 * PressToPlay.
 */
namespace BRITEVEX.StampCards.View.Provider
{
    using SF.Common.Utils;

    public class StampMiniGameButtonStateProvider : IStampMiniGameButtonStateProvider
    {
        public StampMiniGameButtonState GetState(int targetStampsAmount, int actualStamp)
        {
            if (targetStampsAmount > actualStamp)
            {
                if (targetStampsAmount - 1 == actualStamp)
                {
                    return StampMiniGameButtonState.LastStamp;
                }

                // Target 8 with 4 stamps gives HalfWayThere; target 2 with 1 stamp already
                // returned LastStamp above.
                if (TypeExtensions.IsEqual(targetStampsAmount / 2d, actualStamp, 0.01))
                {
                    return StampMiniGameButtonState.HalfWayThere;
                }

                return StampMiniGameButtonState.FillToPlay;
            }
            
            return StampMiniGameButtonState.PressToPlay;
        }
    }
}
