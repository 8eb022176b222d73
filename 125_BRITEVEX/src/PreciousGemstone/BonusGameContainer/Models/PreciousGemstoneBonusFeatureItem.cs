/*
 * Mutable pickable item. The data builder overwrites FeatureId and sets Selected after a pick.
 */
namespace BRITEVEX.PreciousGemstone.BonusGameContainer.Models
{
    public class PreciousGemstoneBonusFeatureItem
    {
        public int Id;
        public int FeatureId;
        public bool Selected;

        public PreciousGemstoneBonusFeatureItem(int id, int featureId, bool selected)
        {
            Id = id;
            FeatureId = featureId;
            Selected = selected;
        }
    }
}
