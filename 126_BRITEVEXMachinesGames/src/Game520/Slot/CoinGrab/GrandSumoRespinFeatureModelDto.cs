/*
 * Extends the cash slot respin model with the respin mode and whether that mode counts as super
 * multi coin grab; both are fixed at construction.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab
{
    internal class GrandSumoRespinFeatureModelDto : CashSlotRespinFeatureModelDto
    {
        public readonly int RespinMode;
        public readonly bool IsSuperMultiCoinGrab;

        public GrandSumoRespinFeatureModelDto(bool isStart, int respinCount, bool isPlayRandomsound, List<int> indexesReelForUpdateCounter, int respinMode, bool isSuperMultiCoinGrab
            ) : base (isStart, respinCount, isPlayRandomsound, indexesReelForUpdateCounter)
        {
            RespinMode = respinMode;
            IsSuperMultiCoinGrab = isSuperMultiCoinGrab;
        }
    }
}
