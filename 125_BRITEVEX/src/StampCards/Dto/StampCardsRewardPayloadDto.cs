/*
 * Payload of both stamp messages: stamp counts, multiplier, stamp types, source, optional
 * mini-game preview and expiry.
 */
namespace BRITEVEX.StampCards.Dto
{
    public class StampCardsRewardPayloadDto
    {
        public int previousStampsAmount;
        public int grantedStampsAmount;
        public int targetStampsAmount;
        public double bonusMultiplier;
        public string[] stampTypes;
        public string source;
        public StampMiniGamePreviewDto minigamePreview;
        public long expireIn;
    }
}
