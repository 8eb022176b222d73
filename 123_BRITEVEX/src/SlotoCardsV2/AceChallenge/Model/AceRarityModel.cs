/*
 * Pairs a rarity value with a spin count; both fields are fixed at construction.
 */
namespace BRITEVEX.SlotoCardsV2.AceChallenge.Model
{
    public class AceRarityModel
    {
        public AceRarityModel(int spins, int rarity)
        {
            Spins = spins;
            Rarity = rarity;
        }

        public readonly int Spins;
        public readonly int Rarity;
    }
}
