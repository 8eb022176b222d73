/*
 * Win blink settings; the JSON keys linesBlink and blinkTime map onto fields with different names.
 */
using Monosyne.Json;
namespace BRITEVEX.Machines.Slots.Config.Dto
{
    public class Wins
    {
        [JsonMember("linesBlink")]
        public int winsBlinks;
        [JsonMember("blinkTime")]
        public int winsBlinksDuration;
    }
}
