/*
 * Restore message payload listing the start-flow state of each existing game.
 */
using SF.Common.Dto;
using BRITEVEX.SilverLion.Data.Dto;

namespace BRITEVEX.SilverLion.Data.Restoring
{
    public class SilverLionTapGameRestoringMessagePayloadDto : IDto
    {
        public SilverLionTapGameStartFlowDto[] ExistingGames;
    }
}
