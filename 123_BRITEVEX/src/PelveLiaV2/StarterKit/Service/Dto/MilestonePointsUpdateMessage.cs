/*
 * Data carrier for a milestone points update: type, id, points, ttl, asset id and milestones, with
 * no logic.
 */
namespace BRITEVEX.SlotoCardsV2.StarterKit.Service.Dto
{
    internal class MilestonePointsUpdateMessage
    {
        public string type;
        public string id;
        public int points;
        public long ttl;
        public string assetId;
        public MilestoneDto[] milestones;
    }
}
