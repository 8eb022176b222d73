/*
 * Describes one pickable dice entry. The input processor matches Id against dice positions,
 * GroupId against the current round, and skips entries already marked Selected.
 */
namespace BRITEVEX.LondonBonus.BonusGameContainer.Models
{
    public class LondonBonusFeatureItem
    {
        public int Id;
        public int FeatureId;
        public double Reward;
        public bool Selected;
        public int GroupId;

        public LondonBonusFeatureItem(int id, int featureId, double reward, bool selected, int groupId)
        {
            Id = id;
            FeatureId = featureId;
            Reward = reward;
            Selected = selected;
            GroupId = groupId;
        }
    }
}
