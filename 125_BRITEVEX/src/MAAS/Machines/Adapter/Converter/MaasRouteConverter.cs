/*
 * Reads a route string and, when it contains freeSpin/mode, stores the number after it as the
 * free-spin mode id of the spin result or of the last spin result.
 */
using BRITEVEX.GameNRE.Model;
using JsonParser.Contract;

namespace BRITEVEX.MAAS.Machines.Adapter.Converter
{
    public class MaasRouteConverter : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken maasResponse, IGameResponse nreGameResponse)
        {
            var route = maasResponse.ToObject<string>();
            
            if (route.Contains("freeSpin/mode"))
            {
                NreSpinResult spinResult;
                
                if (nreGameResponse is NreSpinResponse)
                    spinResult = (nreGameResponse as NreSpinResponse).spinResult;
                else
                    spinResult = (nreGameResponse as NreStartGameResponse).lastSpinResult;
                
                // Removing the marker must leave a plain integer: 'freeSpin/mode2' gives 2, and
                // any other leftover text makes int.Parse throw.
                spinResult.freeSpinModeId = int.Parse(route.Replace("freeSpin/mode", string.Empty));
            }
        }
    }
}
