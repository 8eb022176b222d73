namespace BRITEVEX.Jackpot.API.Dto
{
    /// <summary>The server's answer to a jackpot mini-game played: the amount won.</summary>
    public class JackpotPlayMinigameResponse
    {
        public double win_amount { get; set; }
    }
}
