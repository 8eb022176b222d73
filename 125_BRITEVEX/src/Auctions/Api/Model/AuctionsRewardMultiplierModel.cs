/*
 * Named reward multiplier; the validator requires a non-empty name and a value of at least 1.
 */
namespace BRITEVEX.Auctions.Api.Model
{
    public class AuctionsRewardMultiplierModel
    {
        public readonly string Name;
        public readonly float Value;

        public AuctionsRewardMultiplierModel(string name, float value)
        {
            Name = name;
            Value = value;
        }
    }
}
