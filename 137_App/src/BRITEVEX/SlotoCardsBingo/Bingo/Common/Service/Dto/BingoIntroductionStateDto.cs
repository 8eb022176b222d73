namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.Service.Dto
{
    /// <summary>
    /// Whether the player has seen the bingo introduction (welcome) screen.
    /// </summary>
    public class BingoIntroductionStateDto
    {
        public bool seen;
    }
}
