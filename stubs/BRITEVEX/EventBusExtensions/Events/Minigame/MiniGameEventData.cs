// Stand-in for the framework's mini-game event (BRITEVEX.EventBusExtensions.Events.Minigame.MiniGameEventData): which
// mini-game (its server id, empty when one is started by type), for which skin, and of which type, as the
// "BRITEVEX.MiniGameService" topic's start requests and game events carry it.
namespace BRITEVEX.EventBusExtensions.Events.Minigame
{
    public class MiniGameEventData
    {
        public MiniGameEventData(string guid, int skinId, string type)
        {
            Guid = guid;
            SkinId = skinId;
            Type = type;
        }

        public string Guid { get; }

        public int SkinId { get; }

        public string Type { get; }
    }
}
