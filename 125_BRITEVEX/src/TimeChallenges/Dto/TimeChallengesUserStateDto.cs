/*
 * User progress state: an accumulated progress value and a count of events.
 */
namespace BRITEVEX.TimeChallenges.Dto
{
    public class TimeChallengesUserStateDto
    {
        public double progress;
        public int eventsCount;
    }
}
