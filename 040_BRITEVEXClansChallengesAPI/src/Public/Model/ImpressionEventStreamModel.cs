/*
 * Pairs an impression source with a widget position string. The one-argument constructor sets the
 * position to an empty string rather than null.
 */
using Core;
using Core.Utils;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.InApp.API.Model;
using XLog;

namespace BRITEVEX.ClansChallenges.API.Public.Model
{
    public class ImpressionEventStreamModel
    {
        public ChallengeArenaImpressionSource ChallengeArenaImpressionSource { get; }
        /// <summary>
        /// The two-argument constructor stores whatever string it is given, so the position can be
        /// null only when it was built that way.
        /// </summary>
        public string WidgetPosition { get; }

        public ImpressionEventStreamModel(ChallengeArenaImpressionSource challengeArenaImpressionSource, string widgetPosition) {
            ChallengeArenaImpressionSource = challengeArenaImpressionSource;
            WidgetPosition = widgetPosition;
        }

        public ImpressionEventStreamModel(ChallengeArenaImpressionSource challengeArenaImpressionSource) {
            ChallengeArenaImpressionSource = challengeArenaImpressionSource;
            WidgetPosition = string.Empty;
        }
    }
}
