namespace BRITEVEX.Jackpot.API.Api
{
    /// <summary>A jackpot mini-game as the server made it: its steps, each with its options, and its version.</summary>
    public partial class JackpotMinigame
    {
        public virtual global::BRITEVEX.Jackpot.API.Dto.JackpotMinigameStep[] steps { get; set; }
        public virtual int version { get; set; }
    }
}
