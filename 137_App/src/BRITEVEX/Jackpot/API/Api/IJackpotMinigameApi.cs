namespace BRITEVEX.Jackpot.API.Api
{
    /// <summary>The jackpot mini-game's server calls: create one with the jackpot's token, play the one created.</summary>
    public partial interface IJackpotMinigameApi
    {
        global::System.Threading.Tasks.Task<global::BRITEVEX.Jackpot.API.Dto.JackpotCreateMinigameResponse> CreateMinigame(string token);
        global::System.Threading.Tasks.Task<global::ApiCommunication.Network.UniformResponse<global::BRITEVEX.Jackpot.API.Dto.JackpotPlayMinigameResponse>> PlayMinigame(long mini_game_id, int version);
    }
}
