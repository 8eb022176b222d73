/*
 * Static lookup from a bonus game type name to a pair of strings: an identifier (Key) and a config
 * JSON path (Value). Several names, including the _mfe and SlotoQuest variants, map to identical
 * pairs.
 */
using System.Collections.Generic;

namespace BRITEVEX.BonusGame.Configuration
{
    public static class ArtEngineBonusConfiguration
    {
        /// <summary>
        /// Keys use the default case-sensitive string comparer. Indexing with an unlisted name
        /// throws KeyNotFoundException, so unknown types need TryGetValue.
        /// </summary>
        public static Dictionary<string, KeyValuePair<string, string>> GameTypeMapping = new Dictionary<string, KeyValuePair<string, string>>()
        {
            {"MonteCarlo_mfe", new KeyValuePair<string, string>("monte_carlo", "MultiWheel/MonteCarlo/game/config/json/conf.json") },
            {"MonteCarlo", new KeyValuePair<string, string>("monte_carlo", "MultiWheel/MonteCarlo/game/config/json/conf.json") },
            {"MonteCarloSlotoQuest", new KeyValuePair<string, string>("monte_carlo", "MultiWheel/MonteCarlo/game/config/json/conf.json") },
            {"Johannesburg", new KeyValuePair<string, string>("joburg_bonus", "PickBonus/Joburg/game/config/json/conf.json") },
            {"Johannesburg_mfe", new KeyValuePair<string, string>("joburg_bonus", "PickBonus/Joburg/game/config/json/conf.json") },
            {"JohannesburgSlotoQuest", new KeyValuePair<string, string>("joburg_bonus", "PickBonus/Joburg/game/config/json/conf.json") },
        };
    }
}
