// Stand-in for the framework's sic bo bus parameter (BRITEVEX.EventBusExtensions.Params.SicBoGameParams):
// the game (owner) whose sic bo bonus it is, and the resource (dice scene) id.
namespace BRITEVEX.EventBusExtensions.Params
{
    public class SicBoGameParams
    {
        private SicBoGameParams(string gameId, int resourceId)
        {
            GameId = gameId;
            ResourceId = resourceId;
        }

        public static SicBoGameParams Create(string gameId, int resourceId) => new SicBoGameParams(gameId, resourceId);

        public string GameId { get; }

        public int ResourceId { get; }
    }
}
