/*
 * Adds a delayed prize to the spin result, or to the last spin result of a start-game response.
 * The prize is recorded both as a DELAYED_PRIZE_POOL feature state holding the amount and as an
 * addition to winAmount.
 */
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Machines.Adapter.Converter;
using JsonParser.Contract;

namespace BRITEVEX.MAAS.Machines.Adapter.CustomConverters.FarmInvaders
{
    /// <summary>
    /// Converter for Farm Invaders Delayed win
    /// </summary>
    public class MaasFarmInvadersDelayedWinConverter : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken maasResponse, IGameResponse nreGameResponse)
        {
            NreSpinResult spinResult;
            if (nreGameResponse is NreSpinResponse)
                spinResult = (nreGameResponse as NreSpinResponse).spinResult;
            else
                spinResult = (nreGameResponse as NreStartGameResponse).lastSpinResult;

            var delayedWin = maasResponse.ToObject<double>();
            var state = new NreFeatureState()
            {
                FeatureId = 0, FeatureType = "DELAYED_PRIZE_POOL",
                Values = new[]
                {
                    new NreNameValueItem()
                    {
                        name = "PRIZE_POOL",
                        value = delayedWin
                    }
                }
            };
            spinResult.featureStates = spinResult.featureStates.Concat(new [] {state}).ToArray();

            // The amount is added on top of the existing win, so a win of 20 with a delayed prize
            // of 5 reports 25; a zero prize still appends the state.
            spinResult.winAmount += delayedWin;
        }
    }
}
