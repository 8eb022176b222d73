/*
 * String constants for expanding-wild resources: a scene object path plus composite format strings
 * meant for string.Format, where each ByGameField pattern takes one more argument than its plain
 * counterpart.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Features.JoiningExpandingWild
{
    class JoiningExpandingWildConstants
    {
        public const string ExpandingWildPath = "slot/popups/expandingWild/scene.object";
        public const string ExpandingWildSoundPattern = "sound_expand_{0}";
        public const string ExpandingWildPattern = "reel_{0}_{1}";
        public const string ExpandingWildRtPattern = "expandingWild_render_{0}";
        public const string ExpandingWildByGameFieldPattern = "reel_{0}_{1}_{2}";
        public const string ExpandingWildRtByGameFieldPattern = "expandingWild_render_{0}_{1}";
    }
}
