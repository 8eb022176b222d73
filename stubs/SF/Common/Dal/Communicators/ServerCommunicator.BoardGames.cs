// Stand-in for the framework's server communicators (SF.Common.Dal.Communicators.ServerCommunicator), continued: the
// board games service and the game tokens service (122's board API, by the stage_data keys board_games_service_path and
// game_tokens_path, which no UriResolver line maps), each on its own path of the game server.
namespace SF.Common.Dal.Communicators
{
    public partial class ServerCommunicator
    {
        public static readonly ServerCommunicator BoardGames = new ServerCommunicator(nameof(BoardGames), "board_games");

        public static readonly ServerCommunicator GameTokens = new ServerCommunicator(nameof(GameTokens), "game_tokens");
    }
}
