/*
 * Single reward item contract: attach an image node and set the prize count text.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.ElevatorMiniGame.Game.Rewards.View
{
    public interface IElevatorRewardItem
    {
        void AddImage(AbstractNode node);
        void SetPrizesCount(string txt);
    }
}
