/*
 * Round reward amounts: the time bonus and the base prize.
 */
namespace BRITEVEX.HiddenObject.Model
{
    public class HiddenObjectRoundRewardModel
    {
        public double BonusByTime;
        public double BasePrize;
    }
}
