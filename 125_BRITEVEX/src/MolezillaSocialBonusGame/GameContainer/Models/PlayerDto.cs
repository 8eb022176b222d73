/*
 * Holds one player's entry from the step JSON, with health and multiplier given as current values
 * plus the change made by this step.
 */
namespace BRITEVEX.MolezillaSocialBonusGame.GameContainer.Models
{
    public class PlayerDto
    {
        public int health;
        public int healthDiff;
        public ItemType itemType;
        public int slotId;
        public int multiplier;
        public int multiplierDiff;
        public string userId;
    }
}
