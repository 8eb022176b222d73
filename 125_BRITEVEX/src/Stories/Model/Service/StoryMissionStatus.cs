/*
 * Explicit codes; Unknown sits at -1, apart from Active and Inactive.
 */
namespace BRITEVEX.Stories.Model.Service
{
    public enum StoryMissionStatus
    {
        Unknown = -1,
        Active = 0,
        Inactive = 1
    }
}
