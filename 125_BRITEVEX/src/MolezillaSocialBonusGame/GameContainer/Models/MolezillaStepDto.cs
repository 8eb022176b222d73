/*
 * Mirrors the step JSON deserialized by MolezillaData. The fields are matched to the payload keys
 * by name, so renaming one leaves it unfilled.
 */
namespace BRITEVEX.MolezillaSocialBonusGame.GameContainer.Models
{
    public class MolezillaStepDto
    {
        public int roundId;
        public int moleHealth;
        public int moleHealthMax;
        public int moleHealthDiff;
        public int[] moleMultipliers;
        public int[] moleRunawayMultipliers;
        public int level;
        public bool gameOver;
        public bool endLevel;
        public bool startLevel;
        public MoleState moleState;
        public PlayerDto[] players;
        public string uid;
    }
}
