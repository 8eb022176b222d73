/*
 * Describes one pickable item: its id, its assigned set id (-1 while unpicked in the start list)
 * and whether it is selected.
 */
namespace BRITEVEX.LaMuseumBonus.BonusGameContainer.Models
{
    public class LaMuseumFeatureItem
    {
        public int Id;

        public int FeatureId;

        public bool Selected;

        public LaMuseumFeatureItem(int id, int featureId, bool selected)
        {
            Id = id;
            FeatureId = featureId;
            Selected = selected;
        }
    }
}
