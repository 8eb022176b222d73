/*
 * Wraps mission data with a status parsed once from its string form in the constructor.
 */
namespace BRITEVEX.Stories.Model.Service
{
    public class StoryMissionModel
    {
        /// <summary>
        /// One shared instance, built from the "inactive" string and the empty mission data.
        /// </summary>
        public static readonly StoryMissionModel InactiveMission = new StoryMissionModel("inactive", StoryMissionDataModel.Empty);
        
        public readonly StoryMissionStatus Status;
        public readonly StoryMissionDataModel MissionData;

        public StoryMissionModel(string status, StoryMissionDataModel missionData)
        {
            Status = GetStatus(status);
            MissionData = missionData;
        }

        /// <summary>
        /// Exact, case-sensitive match: only "active" and "inactive" are known, so "Active", null
        /// or any other string gives Unknown.
        /// </summary>
        public static StoryMissionStatus GetStatus(string status)
        {
            if (status == "active") {
                return StoryMissionStatus.Active;
            }

            if (status == "inactive") {
                return StoryMissionStatus.Inactive;
            }
            return StoryMissionStatus.Unknown;
        }
    }
}
