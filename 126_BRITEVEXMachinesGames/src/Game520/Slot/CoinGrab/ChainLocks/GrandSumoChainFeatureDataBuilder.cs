/*
 * Computes chain lock data for each response. For the three locked game fields, with field ids 2
 * to 4, it reads the PROGRESSIVE_FEATURE states and stores how many steps remain for each field.
 * It also keeps a dictionary of the fields whose remaining count has reached zero. That dictionary
 * persists across responses, so once an index is flagged as played it stays flagged until its
 * field locks again. The DTO also records whether the spin is a multi coin grab and whether the
 * next spin is the first respin.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Games.Game520.Slot.Utils;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.ChainLocks
{
    public class GrandSumoChainFeatureDataBuilder : FeatureDataBuilderBase
    {
        private readonly ISlotComponents520Configuration _configuration;
        /// <summary>
        /// Created in OnInitialize, which must run before the first model calculation.
        /// </summary>
        private Dictionary<int, bool> _unlockedChainsIndexes;
        private List<int> _progressiveValues;
        private const int CounterOffset = 2;
        private const int LockedGamefields = 3;

        public GrandSumoChainFeatureDataBuilder(ISlotComponents520Configuration configuration)
        {
            _configuration = configuration;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            UpdateProgressiveValues(featureContext.CurrentResponse);
            var isMultiCoinGrab = GrandSumoSpinUtils.GetCoinGrabType(featureContext.CurrentResponse, _configuration) == GrandSumoCoinGrabType.MultiCoinGrab;
            var isFirstRespin = featureContext.CurrentResponse.Respin.NextSpinWillBeFirstRespin;
            
            return new GrandSumoChainFeatureModelDto(_unlockedChainsIndexes, _progressiveValues, isMultiCoinGrab, isFirstRespin);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            return (IFeatureViewDto) featureModelDto;
        }

        protected override void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
        {
            base.OnInitialize(featureInitializeContext);
            _unlockedChainsIndexes = new Dictionary<int, bool>();
            _progressiveValues = new List<int>();
        }

        /// <summary>
        /// Example: PROGRESS 3 with PROGRESS_SIZE 5 stores 2 and leaves index i locked, while
        /// PROGRESS 5 with PROGRESS_SIZE 5 stores 0 and adds i with flag false. An existing entry
        /// keeps its flag, and a positive remainder removes it. A missing state reads as 0 for both
        /// values, so that field counts as unlocked.
        /// </summary>
        private void UpdateProgressiveValues(SpinResponseEx currentResponse)
        {
            _progressiveValues = new List<int>();
            
            for (int i = 0; i < LockedGamefields; i++)
            {
                var progress = GetProgressiveValue(currentResponse, i + CounterOffset, "PROGRESS");
                var progressSize = GetProgressiveValue(currentResponse, i + CounterOffset, "PROGRESS_SIZE") - progress;
                // A negative remainder is displayed as 0, and it still counts as unlocked below.
                _progressiveValues.Add(progressSize < 0 ? 0 : progressSize);

                if (progressSize <= 0)
                {
                    if (!_unlockedChainsIndexes.ContainsKey(i))
                    {
                        _unlockedChainsIndexes.Add(i, false);
                    }
                }
                else if (_unlockedChainsIndexes.ContainsKey(i))
                {
                    _unlockedChainsIndexes.Remove(i);
                }
            }
        }
        
        /// <summary>
        /// Takes the first PROGRESSIVE_FEATURE state with the given id and converts its value under
        /// featureKey with Convert.ToInt32.
        /// </summary>
        private int GetProgressiveValue(SpinResponseEx response, int fieldId, string featureKey)
        {
            var featureState = response.FeatureStates.FirstOrDefault(s =>
                s.FeatureType == "PROGRESSIVE_FEATURE" && s.FeatureId == fieldId);
            if (featureState == null)
            {
                return 0;
            }
            
            return featureState.GetFeatureStateValue(featureKey, System.Convert.ToInt32);
        }
    }
}
