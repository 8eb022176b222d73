/*
 * Holds the type and id of an external game as settable strings.
 */
namespace BRITEVEX.PuzzleCardGame.HeroGame.Common.Model
{
    public class HeroExternalGameInfo
    {
        public string GameType { get; set; }
        public string GameId { get; set; }
    }
}
