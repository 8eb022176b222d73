/*
 * Respin reward info deserialized from reward JSON; field names must match the JSON keys to be
 * filled.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace BRITEVEX.ChooseFeatureBonus.BonusGameContainer.Models
{
    public class CoinGrabRewardInfo
    {
        [DefaultValue(3)]
        public int amount;
        public List<double> combinationsWinAmounts;
        public string machineId;
        public double betValue;
        public double totalBetValue;
        [DefaultValue(0)]
        public int respinMode;
    }
}
