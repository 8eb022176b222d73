/*
 * Array of full mission records, which DtoMapper maps into MissionPreview.Missions.
 */
namespace Melretix.Missions.Dtos.Missions
{
    public class MissionPreviewsDto
    {
        public MissionInfoDto[] missions;
    }
}
