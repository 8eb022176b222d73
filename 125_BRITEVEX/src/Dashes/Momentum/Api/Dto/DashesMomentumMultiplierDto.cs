/*
 * Carries one multiplier tier from the server: value, target and purchasable flag.
 */
using SF.Common.Dto;

namespace BRITEVEX.Dashes.Momentum.Api.Dto
{
    public class DashesMomentumMultiplierDto : IDto
    {
        public float multiplier;
        public int target; 
        public bool purchasable;
    }
}
