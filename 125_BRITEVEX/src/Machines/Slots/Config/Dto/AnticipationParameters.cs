/*
 * Holds the anticipation settings read from JSON; each field is filled from the key in its
 * JsonMember attribute, which for icons, reels and additionalIcons differs from the field name.
 */
using Monosyne.Json;

namespace BRITEVEX.Machines.Slots.Config.Dto
{
    public class AnticipationParameters
    {
        [JsonMember("anticipationIcons")]
        public int[] icons;
        [JsonMember("anticipationReels")]
        public int[][] reels;
        [JsonMember("spinSpeed")]
        public int spinSpeed;
        /// <summary>
        /// Either one entry per anticipation icon, or a single entry that AnticipationConfig
        /// repeats for every icon.
        /// </summary>
        [JsonMember("anticipationMinIconsForWin")]
        public int[] anticipationMinIconsForWin;
        [JsonMember("continueDurationAnticipating")]
        public int continueDurationAnticipating;
        [JsonMember("continueDurationNotAnticipating")]
        public int continueDurationNotAnticipating;
        [JsonMember("additionalAnticipationIcons")]
        public int[][] additionalIcons;
    }
}
