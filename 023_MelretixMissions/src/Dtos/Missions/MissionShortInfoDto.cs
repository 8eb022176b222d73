/*
 * Summary of a mission: ids, status and lifespan, without choices, reward or milestones.
 */
using Melretix.Missions.Dtos.Common;

namespace Melretix.Missions.Dtos.Missions
{
    public class MissionShortInfoDto
    {
        public MissionShortInfoIdDto ids;
        public string status;
        public LifespanDto lifespan;
    }
}
