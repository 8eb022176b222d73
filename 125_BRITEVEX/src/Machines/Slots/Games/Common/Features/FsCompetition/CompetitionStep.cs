/*
 * Records one scoring step: the points before and after it and the location of its icon.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FsCompetition
{
    public class CompetitionStep
    {
        public int OldPoints;
        public int Points;
        public IIconLocation IconLocation;
    }
}
