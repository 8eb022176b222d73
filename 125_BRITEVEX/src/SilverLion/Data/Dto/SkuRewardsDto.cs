/*
 * SKU rewards per position; the builder only reads the first element of each array.
 */
using SF.Common.Dto;

namespace BRITEVEX.SilverLion.Data.Dto
{
    public class SkuRewardsDto : IDto
    {
        public SphereDto[] Left;
        public SphereDto[] Center;
        public SphereDto[] Right;
    }
}
