/*
 * Formats countdown and reward values for Casino Guard views and lays out SKU icons in a
 * container. The timer helpers zero-pad each field and pass the fields to a format template
 * supplied by the caller, and a zero or negative span is shown as all zeros. The coin helpers read
 * an amount out of a reward array and prefix the formatted text.
 */
using System;
using System.Linq;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.Payments.API;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.CasinoGuard.Utils
{
    public static class CasinoGuardViewExtensions
    {
        public static string GetTimerTextFromSec(this int sec, string timerTextTemplate)
        {
            // Rounds to the nearest whole minute with banker's rounding before formatting: 90 s is
            // 1.5 min and becomes 120 s, 150 s is 2.5 min and also becomes 120 s, and 30 s becomes
            // zero.
            var timeForDisplay = TimeSpan.FromSeconds(Math.Round(TimeSpan.FromSeconds(sec).TotalSeconds / 60, MidpointRounding.ToEven) * 60);
            return GetTimerText(timeForDisplay, timerTextTemplate);
        }

        public static string GetTimerText(this TimeSpan timeLeft, string timerTextTemplate)
        {
            if (timeLeft <= TimeSpan.Zero)
            {
                return string.Format(timerTextTemplate, "00", "00", "00");
            }
            // Hours come from TotalHours, so they are not capped at 24: 26 h 5 min gives "26",
            // "05", "00".
            string hours = Math.Floor(timeLeft.TotalHours)
                .ToString().PadLeft(2, '0');
            string minutes = timeLeft.Minutes
                .ToString().PadLeft(2, '0');
            string seconds = timeLeft.Seconds
                .ToString().PadLeft(2, '0');
            return  string.Format(timerTextTemplate, hours, minutes, seconds);
        }

        public static string GetTimerShortText(this TimeSpan timeLeft, string timerTextTemplate)
        {
            if (timeLeft <= TimeSpan.Zero)
            {
                return string.Format(timerTextTemplate, "00", "00");
            }
            // Minutes come from TotalMinutes and absorb the hours: 1 h 5 min 30 s gives "65",
            // "30".
            string minutes = Math.Floor(timeLeft.TotalMinutes)
                .ToString().PadLeft(2, '0');
            string seconds = timeLeft.Seconds
                .ToString().PadLeft(2, '0');
            return  string.Format(timerTextTemplate, minutes, seconds);
        }       

        public static string GetCoinPrizeText(this CasinoGuardRewardModel[] rewards)
        {
            return GetCoinsText(GetCoins(rewards));
        }

        public static void AddSkuIconsToContainer(this ContainerNode containerNode, System.Collections.Generic.List<AbstractNode> icons)
        {
            // Starts at minus half the summed widths, using integer division, and advances by each
            // icon's width, so the icons sit side by side around x = 0; widths 40 and 60 give
            // positions -50 and -10.
            int middleX = -icons.Sum(icon => icon.BoundingRect.Width) / 2;
            foreach (AbstractNode icon in icons)
            {
                icon.TransformModel.PositionX = middleX;
                middleX += icon.BoundingRect.Width;
            }

            // Existing children are removed from the scene tree before the positioned icons are
            // added, so the container ends up holding only this list.
            containerNode.RemoveAllChildren(ComponentRemoveMode.FROM_SCENE_TREE);
            foreach (AbstractNode iconNode in icons)
            {
                containerNode.AddChild(iconNode);
            }
        }

        /// <summary>
        /// Get coins amount in double format
        /// </summary>
        public static double GetCoins(this CasinoGuardRewardModel[] rewards)
        {
            if (rewards == null)
            {
                return 0;
            }

            // Only the first reward with SkuId 0 is read as coins; a missing entry, or data that
            // is not an SkuDataAmountModel, yields 0.
            CasinoGuardRewardModel coins =  rewards.FirstOrDefault(r => (long) r.SkuId == 0);
            if (coins != null && coins.SkuDataModelBase.TryAs(out SkuDataAmountModel r))
            {
                return r.Amount;
            }

            return 0;
        }

        /// <summary>
        /// Get coins amount in string format without currency
        /// </summary>
        public static string GetCoinsText(this double amount)
        {
            string countString = amount.ToCommaSeparatedString();
            return  $"*{countString}";
        }

        public static string GetCostText(this double cost)
        {
            return string.Format("{0}{1}", AppCurrencyProvider.CurrencyAsSign, cost.ToCommaSeparatedStringWithFractional());
        }
    }
}
