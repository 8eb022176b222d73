/*
 * Immutable copy of one multiplier tier, built from its DTO by the models builder and held in the
 * info model's Multipliers array.
 */
namespace BRITEVEX.Dashes.Momentum.Api.Model
{
    public class DashesMomentumMultiplierModel
    {
        public DashesMomentumMultiplierModel(float multiplier, int target, bool purchasable)
        {
            Multiplier = multiplier;
            Target = target;
            Purchasable = purchasable;
        }
        
        public readonly float Multiplier;
        public readonly int Target;
        public readonly bool Purchasable;
    }
}
