/*
 * One milestone in a chase: the step count needed to reach it and the prizes attached to it, both
 * fixed at construction.
 */
using System.Collections.Generic;

namespace BRITEVEX.XHunt.Common.Model
{
    public class XHuntChaseMilestoneConfig
    {
        public XHuntChaseMilestoneConfig(int stepsRequired, IReadOnlyList<XHuntChaseMilestonePrizeConfig> prizes)
        {
            StepsRequired = stepsRequired;
            Prizes = prizes;
        }

        public int StepsRequired { get; }
        public IReadOnlyList<XHuntChaseMilestonePrizeConfig> Prizes { get; }
    }
}
