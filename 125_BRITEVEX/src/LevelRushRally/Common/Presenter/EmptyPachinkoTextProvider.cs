/*
 * Supplies an IPachinkoTextProvider in which every tooltip text, template and formatter gives back
 * an empty string, whatever amount is passed. Code that needs this interface can take this object
 * and show blank tooltip text without any localized strings being available.
 */
using BRITEVEX.Pachinko.API.Tooltip;

namespace BRITEVEX.LevelRushRally.Common.Presenter
{
    /// <summary>
    /// The amount arguments are ignored, so no input (zero, negative or very large) changes the
    /// result, and no call can throw.
    /// </summary>
    public class EmptyPachinkoTextProvider : IPachinkoTextProvider
    {
        public string TooltipTextGems(double amount)
        {
            return string.Empty;
        }

        public string TooltipTextCards(int amount)
        {
            return string.Empty;
        }

        public string TooltipTextBalls(int amount)
        {
            return string.Empty;
        }

        public string TooltipTextCoins(double amount)
        {
            return string.Empty;
        }

        public string TooltipFormatterDays(int amount)
        {
            return string.Empty;
        }

        public string TooltipFormatterHours(int amount)
        {
            return string.Empty;
        }

        public string TooltipFormatterMinutes(int amount)
        {
            return string.Empty;
        }

        /// <summary>
        /// The text and template properties are expression-bodied, so each read returns
        /// string.Empty, and there is no stored state to set or reset.
        /// </summary>
        public string TooltipJpAndBalls => string.Empty;
        public string TooltipBonanza => string.Empty;
        public string TooltipLevelBoom => string.Empty;
        public string TooltipStarDice => string.Empty;
        public string TooltipSicBo => string.Empty;
        public string TooltipWildCard => string.Empty;
        public string TooltipSkuWon => string.Empty;
        
        public string TooltipTemplateBooster => string.Empty;
        public string TooltipTemplateGems => string.Empty;
        public string TooltipTemplateCards => string.Empty;
        public string TooltipTemplateGameMania => string.Empty;
        public string TooltipTemplateGameManiaNoName => string.Empty;
        public string TooltipTemplateMiniGame => string.Empty;
        public string TooltipTemplateBalls => string.Empty;
        public string TooltipTemplateHits => string.Empty;
        public string TooltipTemplateCoins => string.Empty;
        public string TooltipPiggy => string.Empty;
        public string TooltipLionMiniGame => string.Empty;
    }
}
