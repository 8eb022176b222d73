/*
 * Root of the parsed slot config: the static reel setup, one spin block for each spin kind and two
 * anticipation blocks.
 */
using Monosyne.Json;

namespace BRITEVEX.Machines.Slots.Config.Dto
{
    public class Config
    {
        [JsonMember("staticConfig")]
        public StaticConfig staticConfig;
        [JsonMember("regularSpin")]
        public SpinConfig regularSpin;
        [JsonMember("freeSpin")]
        public SpinConfig freeSpin;
        [JsonMember("giftSpin")]
        public SpinConfig giftSpin;
        [JsonMember("anticipationParameters")]
        public AnticipationParameters anticipationParameters;
        /// <summary>
        /// GameConfig reads this block only when anticipationParameters is null.
        /// </summary>
        [JsonMember("anticipationParametersOld")]
        public AnticipationParameters anticipationParametersOld;
    }
}
