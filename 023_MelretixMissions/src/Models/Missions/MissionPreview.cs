/*
 * Full missions returned for a preview; the array is empty when there are none.
 */
namespace Melretix.Missions.Models.Missions
{
    public class MissionPreview
    {
        public MissionInfo[] Missions { get; set; }
    }
}
