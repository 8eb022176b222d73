/*
 * Mini-game preview with previous and current game data and the gameId read by the messaging
 * controller.
 */
using SF.Common.Dto;
using BRITEVEX.StampCards.Api.Dto;

namespace BRITEVEX.StampCards.Dto
{
    public class StampMiniGamePreviewDto : IDto
    {
        public StampMiniGameDto previousGame;
        public StampMiniGameDto currentGame;
        public string gameId;
    }
}
