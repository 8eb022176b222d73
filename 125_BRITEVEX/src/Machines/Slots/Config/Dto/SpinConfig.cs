/*
 * Settings for one spin kind, read from JSON and wrapped by Config.SpinConfig, which scales the
 * speed values and reads the nested duration and win blocks.
 */
using System.Collections.Generic;
using Monosyne.Json;

namespace BRITEVEX.Machines.Slots.Config.Dto
{
    public class SpinConfig
    {
        [JsonMember("reels")]
        public int[][] reels;
        [JsonMember("spinSpeed")]
        public int spinSpeed;
        [JsonMember("nextSpinDelay")]
        public int nextSpinDelay;
        [JsonMember("spinDuration")]
        public SpinDuration spinDuration;
        [JsonMember("directions")]
        public int[] directions;
        [JsonMember("wins")]
        public Wins wins;
        /// <summary>
        /// Read from the useAnticipation key; a new object starts with false.
        /// </summary>
        [JsonMember("useAnticipation")]
        public bool UseAntisipation = false;
        [JsonMember("superSymbolsReels")]
        public int[] superSymbolsReels;
        [JsonMember("reelsByFreeSpinModeId")]
        public Dictionary<int, int[][]> reelsByFreeSpinModeId;
        /// <summary>
        /// Raw speeds by id, each scaled the same way as spinSpeed when the wrapper is built.
        /// </summary>
        [JsonMember("spinSpeedById")]
        public Dictionary<int, int> spinSpeedById;
    }
}
