/*
 * Holds one combination's id, multiplier and feature id, with its complete, end-game and win-all
 * flags. Every value is set once by the constructor, since all properties are get-only.
 */
namespace BRITEVEX.EiffelTowerBonus.BonusGameContainer.Models
{
    public class EiffelTowerBonusCombination
    {
        public int Id { get; }
        public int Multiplier { get; }
        public bool IsComplete { get; }
        public int FeatureId { get; }
        public bool IsEndGame { get; }
        public bool IsWinAll { get; }


        public EiffelTowerBonusCombination(int id, int multiplier, bool isComplete, int featureId, bool isEndGame,
            bool isWinAll)
        {
            Id = id;
            Multiplier = multiplier;
            IsComplete = isComplete;
            FeatureId = featureId;
            IsEndGame = isEndGame;
            IsWinAll = isWinAll;
        }
    }
}
