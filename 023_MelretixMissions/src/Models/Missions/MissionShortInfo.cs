/*
 * Mission summary with flattened ids, status and lifespan. Unlike MissionInfo, its configuration
 * id property is named MissionConfigurationId.
 */
using Melretix.Missions.Models.Common;

namespace Melretix.Missions.Models.Missions
{
    public class MissionShortInfo
    {
        public string Id { get; set; }

        public string Feature { get; set; }

        public string Name { get; set; }

        public string MissionConfigurationId { get; set; }

        public string Status { get; set; }

        public Lifespan Lifespan { get; set; }
    }
}
