/*
 * One reward: its type and its amount, which is 0 for Other.
 */
namespace BRITEVEX.WhammyMinigame.Game.Service.Model
{
    public class WhammyMinigameRewardModel
    {
        public WhammyMinigameRewardModel(WhammyMinigameRewardType type, double value)
        {
            Type = type;
            Value = value;
        }

        public WhammyMinigameRewardType Type { get; }
        public double Value { get; }
    }
}
