/*
 * Reads the PRIZE_POOL value of a feature state as a double.
 */
using System;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Networking.Model
{
    public static class ResponseFeatureExtensions
    {
        public static double GetPrizePoolAmount(this NreFeatureState featureState)
        {
            // Invariant culture parses "12.5" the same way on any locale. A missing state or key
            // gives 0.
            return featureState.GetFeatureStateValue("PRIZE_POOL", value => Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
