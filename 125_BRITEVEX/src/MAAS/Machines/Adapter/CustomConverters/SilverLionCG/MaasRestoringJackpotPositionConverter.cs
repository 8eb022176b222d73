/*
 * On game start, rebuilds only the delayed jackpot feature states on the last spin result, and
 * only when "wonJackpotsWins" is present but empty; a missing or non-empty wins list leaves the
 * result unchanged.
 */
using BRITEVEX.GameNRE.Model;
using JsonParser.Contract;

namespace BRITEVEX.MAAS.Machines.Adapter.CustomConverters.SilverLionCG
{
    public class MaasRestoringJackpotPositionConverter : MaasJackpotPositionConverter
    {
        public override void Convert(IJsonToken maasResponse, IGameResponse nreGameResponse)
        {
            var nreSpinResult = ((NreStartGameResponse)nreGameResponse).lastSpinResult;

            var wonJackpotsWins = maasResponse.SelectToken("wonJackpotsWins");

            if (wonJackpotsWins != null
                && !wonJackpotsWins.HasValues)
            {
                CreateFeatureState(maasResponse, nreSpinResult);
            }
        }
    }
}
