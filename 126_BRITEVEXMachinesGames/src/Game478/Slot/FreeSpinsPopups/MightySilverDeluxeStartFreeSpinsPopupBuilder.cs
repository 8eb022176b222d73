/*
 * Builds this game's start-free-spins popup and picks the repeat-win amount from the spin
 * response. It first tries the first value of the respin feature state's external combination win
 * amount. When that gives zero, it falls back to the progressive feature's prize pool. The popup
 * is then created from the stored scene path, given the amount and the total free spins count, and
 * shown.
 */
namespace BRITEVEX.Machines.Games.Game478.Slot.FreeSpinsPopups
{
    using System;
    using System.Linq;
    using Monosyne.Audio;
    using Monosyne.Scene.V3;
    using Networking.Model;
    using GameNRE.Model;
    using Machines.Slots.Games.Common.FreeSpinsPopups;
    using Resources;
    using ContentSystem.Scenes;

    internal class MightySilverDeluxeStartFreeSpinsPopupBuilder : IFreeSpinPopupBuilder
    {
        private readonly string _path;

        public MightySilverDeluxeStartFreeSpinsPopupBuilder(string path, int featureId)
        {
            _path = path;
        }

        public FreeSpinsPopupBase CreatePopup(MachinesUIFactory factory, SpinResponseEx currentResponse, StartGameResponseEx startGameResponse = null)
        {
            var repeatWinAmount = GetExternalGameFSWonValue(currentResponse);

            // Zero covers a missing respin state, a missing value and a real zero alike, so all
            // three fall back to the prize pool.
            if (repeatWinAmount == 0)
            {
                repeatWinAmount = this.GetProgressivePrizePoolValue(currentResponse);
            }

            return factory.CreateAndInitialize<MightySilverDeluxeStartFreeSpinsPopup>(_path, SceneVersion.V3)
                          .SetRepeatWinAmount(repeatWinAmount)
                          .WithSpinsWin(currentResponse.Spin.TotalFreeSpins.ToString())
                          .ShowPopup();
        }

        private double GetProgressivePrizePoolValue(SpinResponseEx currentResponse)
        {
            var result = 0d;
            // First throws when no feature state has type PROGRESSIVE_FEATURE, so the fallback
            // needs one in the response. A missing or non-positive PRIZE_POOL leaves the result at
            // 0.
            var progressiveFeature = currentResponse.FeatureStates.First(feature => feature.FeatureType == "PROGRESSIVE_FEATURE");
            var jackpotValue = progressiveFeature.Values.FirstOrDefault(value => value.name == "PRIZE_POOL");

            if (jackpotValue != null  && Convert.ToDouble(jackpotValue.value) > 0)
            {
                result = Convert.ToDouble(jackpotValue.value);
            }

            return result;
        }

        private double GetExternalGameFSWonValue(SpinResponseEx spinResponse)
        {
            var result = 0d;
            var respinFeatureState = spinResponse.FeatureStates.FirstOrDefault(s => s.FeatureType == "RESPIN");

            if (respinFeatureState == null)
            {
                return result;
            }

            var va = respinFeatureState.Values.FirstOrDefault(value => value.name == "EXTERNAL_GAME_COMBINATIONWINAMOUNT");

            if (va != null)
            {
                // The value is read as a List<double>; an empty list gives 0 through
                // FirstOrDefault.
                var values = va.value as System.Collections.Generic.List<double>;
                result = Convert.ToDouble(values.FirstOrDefault());
            }

            return result;
        }
    }
}
