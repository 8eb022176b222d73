/*
 * Immutable summary of one combination as built by the data builder: its summed reward multiplier,
 * completion flag, first feature id (or -1), and whether any reward ends the game.
 */
namespace BRITEVEX.PreciousGemstone.BonusGameContainer.Models
{
    public class PreciousGemstoneBonusCombination
    {
        public int Id { get; }

        public int Multiplier { get; }
        public bool IsComplete { get; }
        public int FeatureId { get; }
        public bool IsEndGame { get; }

        public PreciousGemstoneBonusCombination(int id, int multiplier, bool isComplete, int featureId, bool isEndGame)
        {
            Id = id;
            Multiplier = multiplier;
            IsComplete = isComplete;
            FeatureId = featureId;
            IsEndGame = isEndGame;
        }
    }
}
