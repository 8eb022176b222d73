/*
 * Active chase summary from the server; remainingTimeMs counts milliseconds until the chase ends.
 */
namespace BRITEVEX.XHunt.Common.Service.Dto
{
    public class XHuntActiveChaseBriefDto
    {
        public string id;
        public int steps;
        public long remainingTimeMs;
        public int totalSteps;
    }
}
