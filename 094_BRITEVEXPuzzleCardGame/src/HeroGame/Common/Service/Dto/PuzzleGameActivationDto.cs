/*
 * Payload of a puzzle game activation message: game uid and game type.
 */
namespace BRITEVEX.PuzzleCardGame.HeroGame.Common.Service.Dto
{
    public class PuzzleGameActivationDto
    {
        public string gameUid;
        public string gameType;
    }
}
