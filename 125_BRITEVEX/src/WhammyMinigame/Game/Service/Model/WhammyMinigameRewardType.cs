/*
 * Reward kinds a minigame result can carry: coins, gems, goods or other.
 */
namespace BRITEVEX.WhammyMinigame.Game.Service.Model
{
    public enum WhammyMinigameRewardType
    {
        Coins,
        Gems,
        Other,
        Goods
    }
}
