/*
 * Full mission data: ids, flow type, choices, lifespan, reward and milestones. DtoMapper flattens
 * ids onto MissionInfo and maps each nested part with its own helper.
 */
using Melretix.Missions.Dtos.Common;
using Melretix.Missions.Dtos.Milestones;
using Melretix.Missions.Dtos.Rewards;

namespace Melretix.Missions.Dtos.Missions
{
    public class MissionInfoDto
    {
        public string status;
        public MissionShortInfoIdDto ids;
        public string flowType;
        public ChoiceDto[] choices;
        public LifespanDto lifespan;
        public RewardDto reward;
        public MilestoneDto[] milestones;
    }
}
