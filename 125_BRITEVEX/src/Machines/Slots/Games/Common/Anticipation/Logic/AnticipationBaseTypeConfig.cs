/*
 * Plain mutable settings for one anticipator: target icon ids, per-reel possible counts, its game
 * field, icon thresholds, and the speed and timing values copied into states.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic
{
    public class AnticipationBaseTypeConfig
    {
        public List<int> TargetIconIds;
        public List<int> PossibleIconsAmountPerReels;
        public int GameFieldId;
        public int IconsNumForWin;
        public int IconsMinNumForAnticipation;
        public int AnticipatorId;
        public int Priority;
        public int SpinSpeed;
        public int AdditionalTimeInContinuous;
        public int AnticipationAccelerateTime;
    }
}
