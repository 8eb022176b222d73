// Stand-in written from the program's callers: BRITEVEX.Clans.API.Chests.ClanChestEligibility.Model.ClanChestsEligibilityModel is used here but not held by this program.

namespace BRITEVEX.Clans.API.Chests.ClanChestEligibility.Model
{
    /// <summary>A clan's chest eligibility notice: the clan, its eligible points, the cycle's end (unix ms) and the
    /// notice's event id; Empty stands for a notice that could not be built.</summary>
    public partial class ClanChestsEligibilityModel
    {
        public ClanChestsEligibilityModel() { }
        public ClanChestsEligibilityModel(string clanId, long clanEligiblePoints, long cycleEndTimestampMillis, string eventId)
        {
            ClanId = clanId;
            ClanEligiblePoints = clanEligiblePoints;
            CycleEndTimestampMs = cycleEndTimestampMillis;
            EventId = eventId;
        }
        public virtual long ClanEligiblePoints { get; set; }
        public virtual string ClanId { get; set; }
        public virtual long CycleEndTimestampMs { get; set; }
        public static global::BRITEVEX.Clans.API.Chests.ClanChestEligibility.Model.ClanChestsEligibilityModel Empty { get; } = new ClanChestsEligibilityModel();
        public virtual string EventId { get; set; }
    }
}
