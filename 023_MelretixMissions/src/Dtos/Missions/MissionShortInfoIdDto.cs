/*
 * Mission identifiers that DtoMapper flattens onto MissionShortInfo or MissionInfo properties.
 */
namespace Melretix.Missions.Dtos.Missions
{
    public class MissionShortInfoIdDto
    {
        public string id;
        public string feature;
        public string name;
        public string missionConfigurationId;
    }
}
