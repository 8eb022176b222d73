/*
 * Serves both as a combination step, carrying a multiplier and extra picks, and as a picked item,
 * where the builder fills only Id and SetId and leaves the rest 0.
 */
namespace BRITEVEX.ArcDeTriompheBonus.BonusGameContainer.Models
{
    public class ArcDeTriompheBonusItem
    {
        public int Id;
        public int SetId;
        public double Multiplier;
        public int ExtraPicks;

        public ArcDeTriompheBonusItem(int id, int setId, double multiplier, int extraPicks)
        {
            Id = id;
            SetId = setId;
            Multiplier = multiplier;
            ExtraPicks = extraPicks;
        }
    }
}
