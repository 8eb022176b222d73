/*
 * Lobby push payload listing which icon applies to which machines.
 */
namespace BRITEVEX.SkuMania.Dto
{
    using SF.Common.Dto;

    public class SkuManiaLobbyDto : IDto
    {
        public SkuManiaLobbyInfoDto[] configs;
    }
}
