/*
 * Supplies the text for pachinko pin tooltips: methods turn an amount into text and properties
 * return fixed labels and templates. Gems and coins take a double amount; cards, balls and the
 * day, hour and minute counts take an int.
 */
namespace BRITEVEX.Pachinko.API.Tooltip
{
    public interface IPachinkoTextProvider
    {
        string TooltipTextGems(double amount);

        string TooltipTextCards(int amount);

        string TooltipTextBalls(int amount);

        string TooltipTextCoins(double amount);

        /// <summary>
        /// The day, hour and minute formatters each take a whole count, so a duration has to be
        /// split into parts before any of them is called.
        /// </summary>
        string TooltipFormatterDays(int amount);

        string TooltipFormatterHours(int amount);

        string TooltipFormatterMinutes(int amount);

        string TooltipJpAndBalls { get; }

        string TooltipBonanza { get; }

        string TooltipLevelBoom { get; }

        string TooltipStarDice { get; }

        string TooltipSicBo { get; }

        string TooltipWildCard { get; }

        string TooltipSkuWon { get; }

        string TooltipTemplateBooster { get; }

        string TooltipTemplateGems { get; }

        string TooltipTemplateCards { get; }

        string TooltipTemplateGameMania { get; }

        string TooltipTemplateGameManiaNoName { get; }

        string TooltipTemplateMiniGame { get; }
        
        string TooltipTemplateBalls { get; }

        string TooltipTemplateHits { get; }

        string TooltipTemplateCoins { get; }

        string TooltipPiggy { get; }

        string TooltipLionMiniGame { get; }
    }
}
