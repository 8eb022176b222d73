// Stand-in for the framework's casino bonus bus parameter (BRITEVEX.EventBusExtensions.Params.CasinoBonusGameParams):
// the game (machine) whose casino bonus it is, and the resource (roulette scene) id.
namespace BRITEVEX.EventBusExtensions.Params
{
    public class CasinoBonusGameParams
    {
        private CasinoBonusGameParams(string gameId, int resourceId)
        {
            GameId = gameId;
            ResourceId = resourceId;
        }

        public static CasinoBonusGameParams Create(string gameId, int resourceId) => new CasinoBonusGameParams(gameId, resourceId);

        public string GameId { get; }

        public int ResourceId { get; }
    }
}
