/*
 * Reward info deserialized from JSON; the field names follow the JSON keys.
 */
using System.Collections.Generic;

namespace BRITEVEX.ChooseFeatureBonus.BonusGameContainer.Models
{
    public class ChooseFeatureBonusReward
    {
        public int amount;
        public List<double> combinationsWinAmounts;
        public double betValue;
    }
}
