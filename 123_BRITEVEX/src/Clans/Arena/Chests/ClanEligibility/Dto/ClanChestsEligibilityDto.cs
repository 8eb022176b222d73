/*
 * Plain payload fields for a clan's chest eligibility: clan, points, cycle end milliseconds,
 * event.
 */
namespace BRITEVEX.Clans.Arena.Chests.ClanEligibility.Dto
{
    public class ClanChestsEligibilityDto
    {
        public string clanId;
        public long clanEligiblePoints;
        public long cycleEndTimestampMillis;
        public string eventId;
    }
}
