/*
 * Replaces the super stacks of a spin or start game result with a single entry built from the
 * token's lead icon id, multiplier and decoded positions.
 */
using System.Collections.Generic;
using System.Linq;
using JsonParser.Contract;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Machines.Adapter.Converter;

namespace BRITEVEX.MAAS.Machines.Adapter.CustomConverters.SilverLionCG
{
    public class MaasSuperStacksConverter : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken superStackResponse, IGameResponse nreGameResponse)
        {
            NreSpinResult nreSpinResult;
            if (nreGameResponse is NreSpinResponse)
            {
                 nreSpinResult = ((NreSpinResponse) nreGameResponse).spinResult;
            }
            else
            {
                nreSpinResult = ((NreStartGameResponse) nreGameResponse).lastSpinResult;
            }
            
            var superStacks = new List<NreSuperStacks>();

            // Positions are decoded by MaasResponseDecoder.ParseIconPositions and then sorted
            // ascending before they are stored.
            var positions = MaasResponseDecoder.ParseIconPositions(superStackResponse.SelectToken("positions"))
                .ToList();
            positions.Sort();
            var leadIconId = superStackResponse.SelectToken("leadIconId").ToObject<int>();
            var multiplier = superStackResponse.SelectToken("multiplier").ToObject<int>();
            superStacks.Add(new NreSuperStacks
            {
                leadIconId = leadIconId,
                multiplier = multiplier,
                positions = positions.ToArray()
            });

            // This assignment replaces any super stacks already set instead of appending to them,
            // so the result holds exactly one entry after this call.
            nreSpinResult.superStacks = superStacks.ToArray();
        }
    }
}
