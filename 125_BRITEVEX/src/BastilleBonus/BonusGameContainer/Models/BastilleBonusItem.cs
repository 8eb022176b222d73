/*
 * Plain data for one pickable item: its id, its revealed feature id (-1 while hidden) and its
 * selected flag.
 */
namespace BRITEVEX.BastilleBonus.BonusGameContainer.Models
{
    public class BastilleBonusItem
    {
        public int Id;
        public int Feature;
        public bool Selected;
        public BastilleBonusItem(int id, int feature, bool selected)
        {
            Id = id;
            Feature = feature;
            Selected = selected;
        }

    }
}
