namespace BRITEVEX.SlotoCardsBingo.Indication.Common.Service.Dto
{
    /// <summary>
    /// The bingo server's answer to the indication call: the player's boards.
    /// </summary>
    public class BingoIndicationDto
    {
        public BingoBoardDto[] boards;
    }
}
