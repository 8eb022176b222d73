// Written from the program's callers: BRITEVEX.Jackpot.API.Dto.CreateJackpotMinigameCommandParameters, the jackpot win's
// token and the machine it was won in, as the slot's jackpot mini-game component gives them.

namespace BRITEVEX.Jackpot.API.Dto
{
    public partial class CreateJackpotMinigameCommandParameters
    {
        public CreateJackpotMinigameCommandParameters() { }
        public CreateJackpotMinigameCommandParameters(string tokenId, int gameId)
        {
            Token = tokenId;
            GameId = gameId;
        }
        public virtual int GameId { get; set; }
        public virtual string Token { get; set; }
    }
}
