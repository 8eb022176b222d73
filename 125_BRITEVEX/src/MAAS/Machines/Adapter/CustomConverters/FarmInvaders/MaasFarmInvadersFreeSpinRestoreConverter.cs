/*
 * Restores free-spin progress on a start-game response from the played and total counts in the
 * token. The response must be a start-game response. When both counts are zero, the last spin
 * result is left untouched.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Machines.Adapter.Converter;
using JsonParser.Contract;

namespace BRITEVEX.MAAS.Machines.Adapter.CustomConverters.FarmInvaders
{
    /// <summary>
    /// Converter for Farm Invaders Free Spin restore
    /// </summary>
    public class MaasFarmInvadersFreeSpinRestoreConverter : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken maasResponse, IGameResponse nreGameResponse)
        {
            var resp = nreGameResponse as NreStartGameResponse;

            var playedFreeSpinAmount = maasResponse.SelectToken("playedFreeSpinAmount").ToObject<int>();
            var totalFreeSpins = maasResponse.SelectToken("totalFreeSpinAmount").ToObject<int>();

            if(playedFreeSpinAmount == 0 && totalFreeSpins == 0)
                return;
            
            // A played count of 0 becomes 1, and a played count above the total is capped to the
            // total: played 0 of total 8 restores as 1 of 8, while played 3 of 8 stays 3 of 8.
            playedFreeSpinAmount = playedFreeSpinAmount != 0
                ? playedFreeSpinAmount > totalFreeSpins ? totalFreeSpins : playedFreeSpinAmount
                : 1;

            // Total never ends below the restored played count: played 12, total 10 gives
            // 10 of 10.
            totalFreeSpins = totalFreeSpins < playedFreeSpinAmount ? playedFreeSpinAmount : totalFreeSpins;

            resp.lastSpinResult.totalFreeSpins = totalFreeSpins;
            resp.lastSpinResult.freeSpins = playedFreeSpinAmount;
        }
    }
}
