/*
 * Pairs one icon id with all machine ids that display it.
 */
namespace BRITEVEX.SkuMania.Dto
{
    using SF.Common.Dto;

    public class SkuManiaLobbyInfoDto : IDto
    {
        public int[] machineIds;
        public int iconId;
    }
}
