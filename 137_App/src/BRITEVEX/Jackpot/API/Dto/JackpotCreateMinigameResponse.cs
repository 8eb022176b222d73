namespace BRITEVEX.Jackpot.API.Dto
{
    /// <summary>The server's answer to a jackpot mini-game's creation: the mini-game and its id.</summary>
    public partial class JackpotCreateMinigameResponse
    {
        public virtual global::BRITEVEX.Jackpot.API.Api.JackpotMinigame mini_game { get; set; }
        public virtual long mini_game_id { get; set; }
    }
}
