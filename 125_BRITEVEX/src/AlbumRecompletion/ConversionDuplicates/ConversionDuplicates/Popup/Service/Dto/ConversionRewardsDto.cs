/*
 * Nested shape of the perform response, which the interactor reads as rewards.coins.amount;
 * objects that are not set stay null.
 */
using Newtonsoft.Json;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.Service.Dto
{
    public class CoinsReward
    {
        [JsonProperty("amount")] public double Amount;
    }

    public class Rewards
    {
        [JsonProperty("coins")] public CoinsReward Coins = null!;
    }
    
    public class ConversionRewardsDto
    {
        [JsonProperty("rewards")] public Rewards Rewards = null!;
    }
}
