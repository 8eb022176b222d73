/*
 * Holds a wheel reward's type and value, defaults to None with 0, and has a copy constructor that
 * MacauBonusSector.Clone uses so copies never share a value object.
 */
namespace BRITEVEX.MacauBonus.BonusGameContainer.Models
{
    public class MacauBonusSectorValue
    {
        public WheelRewardType RewardType;
        public double Value;

        public MacauBonusSectorValue(WheelRewardType rewardType, double value)
        {
            this.RewardType = rewardType;
            this.Value = value;
        }

        public MacauBonusSectorValue()
        {
            this.RewardType = WheelRewardType.None;
            this.Value = 0;
        }

        public MacauBonusSectorValue(MacauBonusSectorValue sectorValue)
        {
            this.RewardType = sectorValue.RewardType;
            this.Value = sectorValue.Value;
        }
    }
}
