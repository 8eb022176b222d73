/*
 * Exposes the visual text of each tooltip text node under _texts as a read-only string property,
 * one per node found in InitializeComponents. Every getter calls GetVisualText on its node when it
 * is read, so nothing is cached and a change to a node's text shows on the next read.
 * LevelRushPopup.cs forwards a subset of these through its IPachinkoTextProvider properties,
 * several of them as templates. It reaches the pluralized sets through node-name patterns and the
 * text resolver instead of through these getters.
 */
using Monosyne.Ext.Utils;

namespace BRITEVEX.LevelRush.View
{
    /// <summary>
    /// Class for getting localizable text property
    /// </summary>
    public partial class LevelRushPopup
    {
        /// <summary>
        /// Returned unchanged by TooltipPiggy in LevelRushPopup.cs.
        /// </summary>
        public string TxtTooltipPiggyText
        {
            get { return _txtTooltip_piggy.GetVisualText(); }
        }
        /// <summary>
        /// Six getters per unit, one per plural category, in the order one, other, many, few, two,
        /// zero, the same order as the fields; TooltipFormatterHours reaches these nodes by name
        /// pattern instead.
        /// </summary>
        public string TxtTooltipHoursOneText
        {
            get { return _txtTooltip_Hours_one.GetVisualText(); }
        }
        public string TxtTooltipHoursOtherText
        {
            get { return _txtTooltip_Hours_other.GetVisualText(); }
        }
        public string TxtTooltipHoursManyText
        {
            get { return _txtTooltip_Hours_many.GetVisualText(); }
        }
        public string TxtTooltipHoursFewText
        {
            get { return _txtTooltip_Hours_few.GetVisualText(); }
        }
        public string TxtTooltipHoursTwoText
        {
            get { return _txtTooltip_Hours_two.GetVisualText(); }
        }
        public string TxtTooltipHoursZeroText
        {
            get { return _txtTooltip_Hours_zero.GetVisualText(); }
        }
        /// <summary>
        /// Day forms; TooltipFormatterDays reaches the same nodes through the txtTooltip_Days_{0}
        /// pattern.
        /// </summary>
        public string TxtTooltipDaysOneText
        {
            get { return _txtTooltip_Days_one.GetVisualText(); }
        }
        public string TxtTooltipDaysOtherText
        {
            get { return _txtTooltip_Days_other.GetVisualText(); }
        }
        public string TxtTooltipDaysManyText
        {
            get { return _txtTooltip_Days_many.GetVisualText(); }
        }
        public string TxtTooltipDaysFewText
        {
            get { return _txtTooltip_Days_few.GetVisualText(); }
        }
        public string TxtTooltipDaysTwoText
        {
            get { return _txtTooltip_Days_two.GetVisualText(); }
        }
        public string TxtTooltipDaysZeroText
        {
            get { return _txtTooltip_Days_zero.GetVisualText(); }
        }
        /// <summary>
        /// Minute forms; TooltipFormatterMinutes reaches the same nodes through the
        /// txtTooltip_Minutes_{0} pattern.
        /// </summary>
        public string TxtTooltipMinutesOneText
        {
            get { return _txtTooltip_Minutes_one.GetVisualText(); }
        }
        public string TxtTooltipMinutesOtherText
        {
            get { return _txtTooltip_Minutes_other.GetVisualText(); }
        }
        public string TxtTooltipMinutesManyText
        {
            get { return _txtTooltip_Minutes_many.GetVisualText(); }
        }
        public string TxtTooltipMinutesFewText
        {
            get { return _txtTooltip_Minutes_few.GetVisualText(); }
        }
        public string TxtTooltipMinutesTwoText
        {
            get { return _txtTooltip_Minutes_two.GetVisualText(); }
        }
        public string TxtTooltipMinutesZeroText
        {
            get { return _txtTooltip_Minutes_zero.GetVisualText(); }
        }
        /// <summary>
        /// Single-form tooltips: TooltipLionMiniGame, TooltipBonanza, TooltipLevelBoom,
        /// TooltipStarDice, TooltipWildCard, TooltipSkuWon and TooltipSicBo in LevelRushPopup.cs
        /// return these getters directly.
        /// </summary>
        public string TxtTooltipLionMiniGameText
        {
            get { return _txtTooltip_lionMiniGame.GetVisualText(); }
        }
        public string TxtTooltipMegaBonanzaText
        {
            get { return _txtTooltip_megaBonanza.GetVisualText(); }
        }
        public string TxtTooltipLevelBoomText
        {
            get { return _txtTooltip_levelBoom.GetVisualText(); }
        }
        public string TxtTooltipStarDiceText
        {
            get { return _txtTooltip_starDice.GetVisualText(); }
        }
        public string TxtTooltipWildCardText
        {
            get { return _txtTooltip_wildCard.GetVisualText(); }
        }
        public string TxtTooltipSkuWonText
        {
            get { return _txtTooltip_skuWon.GetVisualText(); }
        }
        public string TxtTooltipSicBoText
        {
            get { return _txtTooltip_sicBo.GetVisualText(); }
        }
        public string TxtTooltipPlayDeluxeNewPrizeText
        {
            get { return _txtTooltip_playDeluxeNewPrize.GetVisualText(); }
        }
        /// <summary>
        /// Returned as TooltipTemplateGameMania.
        /// </summary>
        public string TxtTooltipGameManiaText
        {
            get { return _txtTooltip_gameMania.GetVisualText(); }
        }
        public string TxtTooltipMiniGameText
        {
            get { return _txtTooltip_miniGame.GetVisualText(); }
        }
        /// <summary>
        /// Returned as TooltipJpAndBalls.
        /// </summary>
        public string TxtTooltipJackpotAddBallsText
        {
            get { return _txtTooltip_jackpotAddBalls.GetVisualText(); }
        }
        /// <summary>
        /// Returned as TooltipTemplateHits.
        /// </summary>
        public string TxtTooltipHitsText
        {
            get { return _txtTooltip_hits.GetVisualText(); }
        }
        /// <summary>
        /// Gem forms; TooltipTextGems picks among these nodes by amount through a name pattern
        /// rather than through these getters.
        /// </summary>
        public string TxtTooltipGemsOneText
        {
            get { return _txtTooltip_gems_one.GetVisualText(); }
        }
        public string TxtTooltipGemsOtherText
        {
            get { return _txtTooltip_gems_other.GetVisualText(); }
        }
        /// <summary>
        /// The many form is what TooltipTemplateGems returns whatever the amount; coins, cards and
        /// balls work the same way.
        /// </summary>
        public string TxtTooltipGemsManyText
        {
            get { return _txtTooltip_gems_many.GetVisualText(); }
        }
        public string TxtTooltipGemsFewText
        {
            get { return _txtTooltip_gems_few.GetVisualText(); }
        }
        public string TxtTooltipGemsTwoText
        {
            get { return _txtTooltip_gems_two.GetVisualText(); }
        }
        public string TxtTooltipGemsZeroText
        {
            get { return _txtTooltip_gems_zero.GetVisualText(); }
        }
        /// <summary>
        /// Returned as TooltipTemplateGameManiaNoName.
        /// </summary>
        public string TxtTooltipGameManiaNoNameText
        {
            get { return _txtTooltip_gameManiaNoName.GetVisualText(); }
        }
        /// <summary>
        /// Coin forms; TooltipTextCoins picks among these nodes by amount through a name pattern.
        /// </summary>
        public string TxtTooltipCoinsOneText
        {
            get { return _txtTooltip_coins_one.GetVisualText(); }
        }
        public string TxtTooltipCoinsOtherText
        {
            get { return _txtTooltip_coins_other.GetVisualText(); }
        }
        /// <summary>
        /// Returned as TooltipTemplateCoins.
        /// </summary>
        public string TxtTooltipCoinsManyText
        {
            get { return _txtTooltip_coins_many.GetVisualText(); }
        }
        public string TxtTooltipCoinsFewText
        {
            get { return _txtTooltip_coins_few.GetVisualText(); }
        }
        public string TxtTooltipCoinsTwoText
        {
            get { return _txtTooltip_coins_two.GetVisualText(); }
        }
        public string TxtTooltipCoinsZeroText
        {
            get { return _txtTooltip_coins_zero.GetVisualText(); }
        }
        /// <summary>
        /// Card forms; TooltipTextCards picks among these nodes by amount through a name pattern.
        /// </summary>
        public string TxtTooltipCardsOneText
        {
            get { return _txtTooltip_cards_one.GetVisualText(); }
        }
        public string TxtTooltipCardsOtherText
        {
            get { return _txtTooltip_cards_other.GetVisualText(); }
        }
        /// <summary>
        /// Returned as TooltipTemplateCards.
        /// </summary>
        public string TxtTooltipCardsManyText
        {
            get { return _txtTooltip_cards_many.GetVisualText(); }
        }
        public string TxtTooltipCardsFewText
        {
            get { return _txtTooltip_cards_few.GetVisualText(); }
        }
        public string TxtTooltipCardsTwoText
        {
            get { return _txtTooltip_cards_two.GetVisualText(); }
        }
        public string TxtTooltipCardsZeroText
        {
            get { return _txtTooltip_cards_zero.GetVisualText(); }
        }
        /// <summary>
        /// Returned as TooltipTemplateBooster.
        /// </summary>
        public string TxtTooltipBoostersText
        {
            get { return _txtTooltip_boosters.GetVisualText(); }
        }
        /// <summary>
        /// Ball forms; TooltipTextBalls picks among these nodes by amount through a name pattern.
        /// </summary>
        public string TxtTooltipBallsOneText
        {
            get { return _txtTooltip_balls_one.GetVisualText(); }
        }
        public string TxtTooltipBallsOtherText
        {
            get { return _txtTooltip_balls_other.GetVisualText(); }
        }
        /// <summary>
        /// Returned as TooltipTemplateBalls.
        /// </summary>
        public string TxtTooltipBallsManyText
        {
            get { return _txtTooltip_balls_many.GetVisualText(); }
        }
        public string TxtTooltipBallsFewText
        {
            get { return _txtTooltip_balls_few.GetVisualText(); }
        }
        public string TxtTooltipBallsTwoText
        {
            get { return _txtTooltip_balls_two.GetVisualText(); }
        }
        public string TxtTooltipBallsZeroText
        {
            get { return _txtTooltip_balls_zero.GetVisualText(); }
        }
    }
}
