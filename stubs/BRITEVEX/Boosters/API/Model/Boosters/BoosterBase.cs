// Stand-in for the boosters' booster (BRITEVEX.Boosters.API.Model.Boosters.BoosterBase): a booster the player has, by
// its SKU, active until its end time.
using System;
using SF.Common.Model;

namespace BRITEVEX.Boosters.API.Model.Boosters
{
    public class BoosterBase
    {
        public BoosterBase(SkuId type, DateTime endsAt)
        {
            Type = type;
            EndsAt = endsAt;
        }

        public SkuId Type { get; }

        public DateTime EndsAt { get; }

        public bool IsActive() => EndsAt > DateTime.UtcNow;
    }
}
