/*
 * Wrapper holding one mission; a null wrapper or a null mission maps to null.
 */
namespace Melretix.Missions.Dtos.Missions
{
    public class MissionInfoWrapperDto
    {
        public MissionInfoDto mission;
    }
}
