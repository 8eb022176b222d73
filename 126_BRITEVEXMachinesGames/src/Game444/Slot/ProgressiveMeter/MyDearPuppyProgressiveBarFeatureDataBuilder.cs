/*
 * Builds the progressive bar data for a spin from the configured feature triggers and the
 * response's dynamic progressive. When no collecting item is configured, it records Empty and
 * returns null. Otherwise it takes the first collecting item as the bar id. It reads progress slot
 * 0 and derives the previous value by subtracting the spin's delta from the current value. The bar
 * animates from the previous value to the current one.
 */
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.ProgressiveMeter;

namespace BRITEVEX.Machines.Games.Game444.Slot.ProgressiveMeter
{
    public class MyDearPuppyProgressiveBarFeatureDataBuilder
    {
        /// <summary>
        /// Overwritten on every BuildDto call, so it reflects only the most recent build.
        /// </summary>
        public ProgressiveConfigStatus ProgressiveConfigStatus;

        /// <summary>
        /// At least this many collecting items must exist for a bar to be built.
        /// </summary>
        private const int CollectingItemsCount = 1;
        
        public ProgressiveBarFeatureDto BuildDto(NreFeaturesTrigger[] configTriggers, SpinResponseEx spinResponseEx)
        {
            var progressBarModelsList = configTriggers
                .GetCollectingItemValue()
                .ToList();

            ProgressiveConfigStatus = progressBarModelsList.Count < CollectingItemsCount
                ? ProgressiveConfigStatus.Empty
                : ProgressiveConfigStatus.Collecting;

            if (ProgressiveConfigStatus == ProgressiveConfigStatus.Empty)
            {
                // Callers must handle a null result when no collecting item is configured.
                return null;
            }

            // Only the first collecting item is used, even when several are configured.
            var progressiveBarId = progressBarModelsList.First();

            var myCurrentState = spinResponseEx.DynamicIntProgressive.GetProgressState(0);
            var deltaCoinValue = spinResponseEx.DynamicIntProgressive.GetProgressDelta(0);
            // For example, a current state of 7 with a delta of 2 gives a previous state of 5.
            var prevState = myCurrentState - deltaCoinValue;
            var maxState = spinResponseEx.DynamicIntProgressive.GetProgressSize(0);
            // This is true only when the delta is positive. A delta of 0 keeps the bar still and
            // skips the splash.
            var shouldUpdateProgressiveBar = myCurrentState > prevState;
                            
            // The previous value is passed as currentValue and the current state as maxValue, so
            // the bar fills from 5 to 7 in the example. The progressive's total size goes to
            // confMaxValue.
            return new ProgressiveBarFeatureDto(progressiveBarId,
                barIndex: 0,
                currentBarInfo: new ProgressiveBarInfo(
                    currentValue: prevState,  
                    maxValue: myCurrentState, 
                    confMaxValue: maxState,  
                    runSplash: shouldUpdateProgressiveBar),
                oldBarInfo: null);
        }
    }
}
