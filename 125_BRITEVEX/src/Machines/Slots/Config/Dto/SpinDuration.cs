/*
 * Timing values for one spin kind, read from JSON; Config.SpinConfig passes five of them through
 * unchanged and does not read startSwingDuration.
 */
using Monosyne.Json;
namespace BRITEVEX.Machines.Slots.Config.Dto
{
    public class SpinDuration
    {
        [JsonMember("spinStartDelay")]
        public int spinStartDelay;
        [JsonMember("spinStopDelay")]
        public int spinStopDelay;
        [JsonMember("startSwingDuration")]
        public int startSwingDuration;
        [JsonMember("accelerationDuration")]
        public int accelerationDuration;
        [JsonMember("continueDuration")]
        public int continueDuration;
        [JsonMember("bounceDuration")]
        public int bounceDuration;
    }
}
