/*
 * Reel positions for one game field in a spin message, forwarded to the slot.
 */
namespace BRITEVEX.SkuMania.Dto
{
    using SF.Common.Dto;

    public class SkuManiaGameFieldInfoDto : IDto
    {
        public int[] positions;
    }
}
