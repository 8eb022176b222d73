/*
 * Picks which fake reel icons show a watermark. An icon's enumeration index is reduced modulo the
 * number of start-game multipliers, and it is marked when that remainder is in a small random set.
 * Marked remainders are those drawn for the current spin plus those from the spin before, so a
 * mark lasts across one reel stop. Both sets are emptied when the next spin will be a free spin.
 * Nothing is marked while the current spin was a free spin.
 */
using BRITEVEX.Machines.Networking.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.MAAS.Machines.Components.SilverLionCG.Watermarks
{
    public class SilverLionWatermarksFakeReelsProvider
    {
        private Random _random;
        private List<int> activeRemainders;
        private List<int> previousActiveRemainders;
        private int watermarksMultipliersAmount;
        /// <summary>
        /// Caps the number of random draws at 10% of the multiplier count; duplicate draws make the
        /// final set smaller.
        /// </summary>
        private const double MaxPercentageOfWatermarksOnFakeReels = 0.1;

        public SilverLionWatermarksFakeReelsProvider(StartGameResponseEx startGameResponse, SpinResponseEx currentResponse)
        {
            _random = new Random();
            watermarksMultipliersAmount = startGameResponse.ScatterBucksReelInfos.First().Multipliers.Length;
            previousActiveRemainders = new List<int>();

            if (currentResponse.Spin.NextSpinWillBeFreeSpin)
            {
                activeRemainders = new List<int>();
                return;
            }

            activeRemainders = GenerateFakeReelsActiveRemainders();
        }

        #region Public

        public void OnReelsStop(SpinResponseEx current)
        {
            if (current.Spin.NextSpinWillBeFreeSpin)
            {
                previousActiveRemainders = new List<int>();
                activeRemainders = new List<int>();
                return;
            }

            // The outgoing set is kept as the previous one, so icons marked before this stop stay
            // marked for one more spin.
            previousActiveRemainders = activeRemainders;
            activeRemainders = GenerateFakeReelsActiveRemainders();
        }

        #endregion

        #region Internal

        private List<int> GenerateFakeReelsActiveRemainders()
        {
            var fakeReelsWatermarkAmount = watermarksMultipliersAmount * MaxPercentageOfWatermarksOnFakeReels;

            var remainders = new List<int>();
            // Example: 25 multipliers give 2.5, so the loop runs for indexes 0, 1 and 2, making
            // three draws in 0 to 24. Distinct can leave fewer than three.
            for (var index = 0; index < fakeReelsWatermarkAmount; index++)
            {
                var randomRemainderValue = _random.Next(watermarksMultipliersAmount);
                remainders.Add(randomRemainderValue);
            }

            return remainders.Distinct().ToList();
        }

        #endregion

        public bool ShouldRenderWatermarkOnFakeReelIcon(SpinResponseEx currentResponse, uint enumIndex)
        {
            if (currentResponse.Spin.WasFreeSpin)
            {
                return false;
            }

            // Example: enumIndex 47 with 20 multipliers gives remainder 7, checked against both
            // the current and the previous set.
            var castedEnumIndex = Convert.ToInt32(enumIndex % watermarksMultipliersAmount);

            return activeRemainders.Contains(castedEnumIndex) || previousActiveRemainders.Contains(castedEnumIndex);
        }
    }
}
