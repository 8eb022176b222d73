// Stand-in written from the program's callers: BRITEVEX.Clans.API.Chests.ClanChestEligibility.Model.ClanChestsEligibilityModel is used here but not held by this program.

namespace BRITEVEX.Clans.API.Chests.ClanChestEligibility.Model
{
    public partial class ClanChestsEligibilityModel
    {
        public ClanChestsEligibilityModel() { }
        public ClanChestsEligibilityModel(string clanId, long clanEligiblePoints, long cycleEndTimestampMillis, string eventId) { }
        public virtual long ClanEligiblePoints { get; set; }
        public virtual string ClanId { get; set; }
        public virtual dynamic CycleEndTimestampMs { get; set; }
        public static global::BRITEVEX.Clans.API.Chests.ClanChestEligibility.Model.ClanChestsEligibilityModel Empty { get; set; }
        public virtual dynamic EventId { get; set; }
    }
}
