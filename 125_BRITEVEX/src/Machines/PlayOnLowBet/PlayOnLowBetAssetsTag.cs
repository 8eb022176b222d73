/*
 * Holds the asset tag string for the min-bet reward popup.
 */
namespace BRITEVEX.Machines.PlayOnLowBet
{
    public class PlayOnLowBetAssetsTag
    {
        public const string MinBetRewardPopup = "min_bet_reward_popup";
    }
}
