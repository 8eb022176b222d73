/*
 * Maps target and actual stamp counts to a mini-game button state.
 */
namespace BRITEVEX.StampCards.View.Provider
{
    public interface IStampMiniGameButtonStateProvider
    {
        StampMiniGameButtonState GetState(int targetStampsAmount, int actualStamp);
    }
}
