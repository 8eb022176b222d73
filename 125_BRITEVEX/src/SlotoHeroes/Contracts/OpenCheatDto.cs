/*
 * Wraps a game id in a one-key dictionary under "GameId" for event payloads.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoHeroes.Contracts
{
    public class OpenCheatDto : IFastSerializable
    {
        public string GameId;
        public IDictionary<string, object> Serialize() => new Dictionary<string, object>
        {
            { "GameId", GameId }
        };
    }
}
