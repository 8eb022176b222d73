// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Dto.CreateJackpotMinigameCommandParameters is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Dto
{
    public partial class CreateJackpotMinigameCommandParameters
    {
        public CreateJackpotMinigameCommandParameters() { }
        public CreateJackpotMinigameCommandParameters(string tokenId, int gameId) { }
        public virtual int GameId { get; set; }
        public virtual string Token { get; set; }
    }
}
