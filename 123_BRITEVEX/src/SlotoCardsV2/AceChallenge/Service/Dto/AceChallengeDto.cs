/*
 * Plain data classes that the Ace challenge reply is read into. They hold a milestone
 * configuration with total and current card counts and, per milestone, the cards required, spins
 * and prizes, plus an array pairing a rarity value with a spin count.
 */
namespace BRITEVEX.SlotoCardsV2.AceChallenge.Service.Dto
{
    public class AceChallengeDto
    {
        public AceMilestonesConfigDto milestoneConfiguration;
        public AceRaritySpinsDto[] aceRaritySpins;
    }

    public class AceMilestonesConfigDto
    {
        public AceMilestoneDto[] milestones;
        public int totalCards;
        public int currentCards;
    }

    public class AceMilestoneDto
    {
        public int cardsRequired;
        public int spins;
        public AcePrizeDto[] prizes;
    }

    public class AcePrizeDto
    {
        public string name;
        public AcePrizeDataDto prizeData;
    }

    public class AcePrizeDataDto
    {
        public int amount;
    }
    
    public class AceRaritySpinsDto
    {
        public int rarity;
        public int spins;
    }
}
