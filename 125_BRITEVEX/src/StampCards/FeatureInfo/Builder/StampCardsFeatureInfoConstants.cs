/*
 * Holds the skin id that the stamp cards feature info skin builder reports.
 */
namespace BRITEVEX.StampCards.FeatureInfo.Builder
{
    public class StampCardsFeatureInfoConstants
    {
         public const string SkinId = "stampCards";
    }
}
