// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureTriggerByWinTypeDetector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public partial class FeatureTriggerByWinTypeDetector
    {
        public FeatureTriggerByWinTypeDetector() { }
        public FeatureTriggerByWinTypeDetector(global::BRITEVEX.GameNRE.Model.FeaturesType mINI_BONUS_GAME_NUDGE) { }
    }
}
