/*
 * Builds the progressive bar DTO for a spin from config triggers and the spin response. First it
 * checks that the triggers supply at least two collecting-item values, and records the outcome in
 * ProgressiveConfigStatus. Then it reads state, delta and size for the collecting and spins
 * progresses to derive the before and after values each bar animates between. It also decides
 * whether to show the collect effect and the fail personage.
 */
using System;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.ProgressiveMeter;
using XLog;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.MapProgressive
{
    public class ProgressiveBarFeatureDataBuilder : IProgressiveBarFeatureDataBuilder
    {
        public ProgressiveBarFeatureDataBuilder(float personageOfFailAppearValue, int collectingItemProgressId, int spinsProgressId)
        {
            _personageOfFailAppearValue = personageOfFailAppearValue;
            _collectingItemProgressId = collectingItemProgressId;
            _spinsProgressId = spinsProgressId;
        }
        private static readonly Logger Log =
            LogManager.Default.GetLogger("ProgressiveBarFeatureDataBuilder");

        private readonly float _personageOfFailAppearValue;
        private readonly int _collectingItemProgressId;
        private readonly int _spinsProgressId;

        /// <summary>
        /// Minimum number of collecting-item values needed; fewer sets ProgressiveConfigError.
        /// </summary>
        private const int CollectingItemsCount = 2;

        /// <summary>
        /// Updated on every BuildDto call, so callers can tell a configuration error apart from a
        /// null return.
        /// </summary>
        public ProgressiveConfigStatus ProgressiveConfigStatus { get; private set; }

        public ProgressiveBarFeatureDto BuildDto(NreFeaturesTrigger[] configTriggers, SpinResponseEx spinResponseEx)
        {
            var items = configTriggers.GetCollectingItemValue().ToList();
            ProgressiveConfigStatus = items.Count < CollectingItemsCount
                ? ProgressiveConfigStatus.ProgressiveConfigError
                : ProgressiveConfigStatus.ProgressiveConfigSuccessful;

            // Logged at warning level on every call, whatever the count.
            Log.Warn($"Number of collecting items  = {items.Count}");

            if (ProgressiveConfigStatus == ProgressiveConfigStatus.ProgressiveConfigError)
            {
                return null;
            }
            // Only the first two values are used, as collecting item and spins ids; any further
            // values are ignored.
            var collectingItemId = items[0];
            var spinsId = items[1];
            var collectingItemInfo = spinResponseEx.DynamicIntProgressive.GetProgressState(_collectingItemProgressId);
            var delta = spinResponseEx.DynamicIntProgressive.GetProgressDelta(_collectingItemProgressId);
            // The previous value is state minus delta. For example, state 7 and delta 2 give a
            // previous value of 5.
            var lastCollectingItemInfo = collectingItemInfo - delta;
            var collectingItemInfoSize = spinResponseEx.DynamicIntProgressive.GetProgressSize(_collectingItemProgressId);

            var spinsInfo = spinResponseEx.DynamicIntProgressive.GetProgressState(_spinsProgressId);
            var spinsDelta = spinResponseEx.DynamicIntProgressive.GetProgressDelta(_spinsProgressId);
            var lastSpinsInfo = spinsInfo - spinsDelta;
            var spinsInfoSize = spinResponseEx.DynamicIntProgressive.GetProgressSize(_spinsProgressId);

            // The effect plays only when the collecting progress grew this spin; a zero or
            // negative delta gives false.
            var needToShowFx = collectingItemInfo > lastCollectingItemInfo;
            // The cast truncates. For example, a size of 18 with a fraction of 0.25 gives 4.5,
            // which becomes 4, so the personage shows once the spins state is 4 or less.
            var valueToShowPhone = (int) (spinsInfoSize * _personageOfFailAppearValue);
            // The size > 0 check stops a zero-sized progress from showing the personage, since its
            // threshold would be 0.
            var needToShowFailPersonage =  spinsInfo <= valueToShowPhone && spinsInfoSize > 0;

            return new ProgressiveBarFeatureDto(collectingItemId,
                                                spinsId,
                                                new ProgressiveBarInfo(lastCollectingItemInfo, collectingItemInfo, collectingItemInfoSize, needToShowFx),
                                                new ProgressiveBarInfo(lastSpinsInfo, spinsInfo, spinsInfoSize, true),
                                                needToShowFailPersonage);
        }
    }
}
