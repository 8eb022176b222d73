/*
 * Mini-game item: enable, change display state, and read its global position as a 2D vector.
 */
using Monosyne;

namespace BRITEVEX.StampCards.View.Reward
{
    public interface IStampMiniGameItem
    {
        void Enable();

        void ShowStatic();
        void ShowAppearing();
        void SwitchToRegular();
        void SwitchToGolden();
        void SwitchToEmpty();

        Vector2D GetGlobalPosition();
    }
}
