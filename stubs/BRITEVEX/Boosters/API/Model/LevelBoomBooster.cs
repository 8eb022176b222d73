// Stand-in for the boosters' BRITEVEX.Boosters.API.Model.LevelBoomBooster: the level-boom booster, which multiplies the level-up
// reward: by Multiplier on levels ending in LastDigit, by SecondMultiplier on the others.
using System;
using BRITEVEX.Boosters.API.Model.Boosters;
using SF.Common.Model;

namespace BRITEVEX.Boosters.API.Model
{
    public partial class LevelBoomBooster : BoosterBase
    {
        public LevelBoomBooster(SkuId type, DateTime endsAt, int lastDigit, double multiplier, double secondMultiplier) : base(type, endsAt)
        {
            LastDigit = lastDigit;
            Multiplier = multiplier;
            SecondMultiplier = secondMultiplier;
        }

        public int LastDigit { get; }
        public double Multiplier { get; }
        public double SecondMultiplier { get; }
    }
}
