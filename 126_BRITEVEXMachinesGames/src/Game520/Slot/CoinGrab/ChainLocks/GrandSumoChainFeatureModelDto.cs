/*
 * Carries one response's chain lock data to the action source and serves as both the model and the
 * view DTO. UnlockedChainsIndexes maps each chain index from 0 to 2 to whether its unlock has
 * already been played. ProgressiveValues holds three remaining counts, none of them negative.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.ChainLocks
{
    public class GrandSumoChainFeatureModelDto : IFeatureModelDto, IFeatureViewDto
    {
        public Dictionary<int, bool> UnlockedChainsIndexes;
        public List<int> ProgressiveValues;
        public bool IsMultiCoinGrab;
        public bool IsFirstRespin;

        public GrandSumoChainFeatureModelDto(
            Dictionary<int, bool> unlockedChainsIndexes, 
            List<int> progressiveValues, 
            bool isMultiCoinGrab, 
            bool isFirstRespin
            )
        {
            UnlockedChainsIndexes = unlockedChainsIndexes;
            ProgressiveValues = progressiveValues;
            IsMultiCoinGrab = isMultiCoinGrab;
            IsFirstRespin = isFirstRespin;
        }        
    }
}
