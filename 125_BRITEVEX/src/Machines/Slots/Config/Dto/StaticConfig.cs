/*
 * Reel layout, spin frame rate and reel heights read from JSON; spinFramerate is also the fps used
 * to scale every spin speed.
 */
using Monosyne.Json;
namespace BRITEVEX.Machines.Slots.Config.Dto
{
    public class StaticConfig
    {
        [JsonMember("reels")]
        public int[][] reels;
        [JsonMember("spinFramerate")]
        public int spinFramerate;
        [JsonMember("reelsHeight")]
        public int[] reelsHeight;
    }
}
