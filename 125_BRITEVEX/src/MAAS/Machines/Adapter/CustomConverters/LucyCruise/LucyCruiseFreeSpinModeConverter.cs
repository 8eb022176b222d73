/*
 * Sets the free spin mode id on a spin result from the "mode" string of the token, mapped to an id
 * by LucyCruiseUtils.GetFreeSpinModeByName.
 */
using JsonParser.Contract;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Machines.Adapter.Converter;
using BRITEVEX.MAAS.Machines.Games.Game526.Slot;

namespace BRITEVEX.MAAS.Machines.Adapter.CustomConverters.LucyCruise
{
    public class LucyCruiseFreeSpinModeConverter : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken maasResponse, IGameResponse nreGameResponse)
        {
            NreSpinResult nreSpinResult;
            // A spin response supplies its current result and anything else is cast to a start
            // game response, whose last result is used; a response of a third type fails that
            // cast.
            if(nreGameResponse is NreSpinResponse)
            {
                nreSpinResult = ((NreSpinResponse) nreGameResponse).spinResult;
            }
            else
            {
                nreSpinResult = ((NreStartGameResponse) nreGameResponse).lastSpinResult;
            }
            var fsModeName = maasResponse.SelectToken("mode").ToObject<string>();
            nreSpinResult.freeSpinModeId = LucyCruiseUtils.GetFreeSpinModeByName(fsModeName);
        }
    }
}
