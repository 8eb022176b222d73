// Written from the program's callers: the game server's answer data every game response carries (its bet info).

namespace BRITEVEX.GameNRE.Model
{
    public class GameResponseDto
    {
        public BetInfoDto BetInfoDto { get; set; }
    }
}
