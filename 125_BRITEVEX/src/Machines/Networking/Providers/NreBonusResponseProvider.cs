/*
 * Returns the bonus game response itself as a CommonResponse, with no field mapping.
 */
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Networking.Providers
{
    public class NreBonusResponseProvider : IProvider<NreBonusGameResponse, CommonResponse>
    {
        public CommonResponse ConvertObject(NreBonusGameResponse obj)
        {
            return obj;
        }
    }
}
