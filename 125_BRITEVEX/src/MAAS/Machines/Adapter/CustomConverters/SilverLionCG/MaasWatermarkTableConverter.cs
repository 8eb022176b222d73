/*
 * Copies the value of each "data" item, in order, into the multipliers of one scatter bucks reel
 * info, and sets that as the start game response's scatter bucks feature data.
 */
using System.Collections.Generic;
using BRITEVEX.GameNRE.Model;
using JsonParser.Contract;
using BRITEVEX.MAAS.Machines.Adapter.Converter;

namespace BRITEVEX.MAAS.Machines.Adapter.CustomConverters.SilverLionCG
{
    public class MaasWatermarkTableConverter : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken watermarkTableResponse, IGameResponse nreGameResponse)
        {
            var startGameResponse = (NreStartGameResponse)nreGameResponse;

            var data = watermarkTableResponse.SelectToken("data");
            var multipliers = new List<double>();
            foreach (var item in data)
            {
                var value = item.SelectToken("value").ToObject<double>();

                multipliers.Add(value);
            }

            var scatterBucksReelInfo = new NreScatterBucksReelInfos() {multipliers = multipliers.ToArray()};

            // Any existing feature data is replaced; an empty data list still produces one reel
            // info with no multipliers.
            startGameResponse.scatterBucksFeatureData = new NreScatterBucksFeatureData()
                { scatterBucksReelInfos = new [] {scatterBucksReelInfo} };
        }
    }
}
