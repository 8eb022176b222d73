namespace BRITEVEX.PickGame.API.Model.Rewards.RewardResult
{
    /// <summary>The mini-game a pick granted, by its game id (null when the server named none).</summary>
    public class MiniGameRewardResultModel
    {
        public MiniGameRewardResultModel(string gameId)
        {
            GameId = gameId;
        }

        public string GameId { get; }
    }
}
