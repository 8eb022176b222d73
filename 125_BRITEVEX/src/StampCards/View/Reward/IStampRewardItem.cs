/*
 * Base contract for reward items: a scene node, read-only width, and settable horizontal position
 * and draw order.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.StampCards.View.Reward
{
    public interface IStampRewardItem
    {
        AbstractNode Node
        {
            get;
        }

        float Width
        {
            get;
        }

        float PositionX
        {
            get; set;
        }

        int DrawOrder
        {
            get; set;
        }
    }
}
