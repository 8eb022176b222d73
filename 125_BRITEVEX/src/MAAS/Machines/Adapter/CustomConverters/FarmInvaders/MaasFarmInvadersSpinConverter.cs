/*
 * Applies the played and total free-spin counts from the token to a spin response's result, using
 * the same clamping as the restore converter. With any other response type, the as-cast yields
 * null and the access throws. When both counts are zero, the result is left untouched.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Machines.Adapter.Converter;
using JsonParser.Contract;

namespace BRITEVEX.MAAS.Machines.Adapter.CustomConverters.FarmInvaders
{
    /// <summary>
    /// Converter for Farm Invaders Free Spin
    /// </summary>
    public class MaasFarmInvadersSpinConverter : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken maasResponse, IGameResponse nreGameResponse)
        {
            NreSpinResult spinResult = (nreGameResponse as NreSpinResponse).spinResult;

            var playedFreeSpinAmount = maasResponse.SelectToken("playedFreeSpinAmount").ToObject<int>();
            var totalFreeSpins = maasResponse.SelectToken("totalFreeSpinAmount").ToObject<int>();

            if(playedFreeSpinAmount == 0 && totalFreeSpins == 0)
                return;
            
            // A played count of 0 is reported as 1, and a played count above the total is capped:
            // 0 of 6 becomes 1 of 6, while 4 of 6 stays 4 of 6.
            playedFreeSpinAmount = playedFreeSpinAmount != 0
                ? playedFreeSpinAmount > totalFreeSpins ? totalFreeSpins : playedFreeSpinAmount
                : 1;

            // Total never ends below the clamped played count: played 12, total 10 gives
            // 10 of 10.
            totalFreeSpins = totalFreeSpins < playedFreeSpinAmount ? playedFreeSpinAmount : totalFreeSpins;

            spinResult.totalFreeSpins = totalFreeSpins;
            spinResult.freeSpins = playedFreeSpinAmount;
        }
    }
}
