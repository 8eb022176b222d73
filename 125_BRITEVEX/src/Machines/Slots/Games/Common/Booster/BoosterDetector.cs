/*
 * Decides whether a booster is active in a spin response. It returns false when the stored
 * progressive is missing, when there is no FEATURE_MODE state, or when that progress state is 0.
 * Otherwise it returns true only if the FEATURE_MODE "boosterId" is one of the given types.
 * Example: types {1, 2}, boosterId 2 and progress 4 give true.
 */
using System;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.Booster
{
    internal class BoosterDetector : IBoosterDetector
    {
        private readonly int _progressId;
        private readonly int[] _boosterTypes;

        public BoosterDetector(int progressId, params int[] boosterTypes)
        {
            _progressId = progressId;
            _boosterTypes = boosterTypes;
        }

        public bool IsBoosterActive(SpinResponseEx spinResponse)
        {
            var freeSpinidentifierFeature = spinResponse.FeatureStates.ByFeatureType("FEATURE_MODE").FirstOrDefault();
            
            if (!spinResponse.Progressive.Exist(_progressId) || freeSpinidentifierFeature == null ||
                spinResponse.Progressive.GetProgressState(_progressId) == 0)
            {
                return false;
            }

            return _boosterTypes.Contains(freeSpinidentifierFeature.GetFeatureStateValue<int>("boosterId", Convert.ToInt32));
        }
    }
}
