/*
 * Holds fixed icon bounds and a lookup from machine id to its personal jackpot key set. Machine
 * ids 511 and 11511 get distinct name keys but share the same last key.
 */
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game511
{
    public class RapidElvesConstants
    {
        public const int MaxIconCount = 51;
        public const int StaticRapidFireIconStartIndex = 41;
        public const int NoIconId = 50;
        public static readonly Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId = new Dictionary<int, PersonalJackpotKeysDto>
        {
            {511, new PersonalJackpotKeysDto("rapidElves", "RapidElves", "rapidElves_", "tdrf")},
            {11511, new PersonalJackpotKeysDto("rapidElvesSlotoQuest", "RapidElvesSlotoQuest", "rapidElvesSlotoQuest_", "tdrf")}
        };
    }
}
