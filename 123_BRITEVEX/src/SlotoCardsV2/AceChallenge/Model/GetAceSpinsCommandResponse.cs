/*
 * Stores the given spins dictionary itself, not a copy, behind a read-only interface.
 */
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Model
{
    public class GetAceSpinsCommandResponse
    {
        public GetAceSpinsCommandResponse(Dictionary<int, int> spinsMap)
        {
            Map = spinsMap;
        }

        public readonly IReadOnlyDictionary<int, int> Map;
    }
}
