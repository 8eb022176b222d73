/*
 * Holds one reward's image url and optional display amount; HasAmount is false when the url-only
 * constructor is used or the amount is empty.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.Rewards.Model
{
    public class ElevatorRewardViewModel
    {
        public readonly string Url;
        public readonly string Amount;

        public bool HasAmount => !string.IsNullOrEmpty(Amount);

        public ElevatorRewardViewModel(string url)
        {
            Url = url;
        }

        public ElevatorRewardViewModel(string url, string amount)
        {
            Url = url;
            Amount = amount;
        }
    }
}
