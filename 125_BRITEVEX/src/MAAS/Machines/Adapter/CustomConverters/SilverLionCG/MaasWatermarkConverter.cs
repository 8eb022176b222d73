using System.Collections.Generic;
using System.Linq;
using JsonParser.Contract;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Machines.Adapter.Converter;

namespace BRITEVEX.MAAS.Machines.Adapter.CustomConverters.SilverLionCG
{
    /// <summary>
    /// Turns each watermark cell into a MULTIPLIER trigger on the reels; only spin responses are
    /// accepted.
    /// </summary>
    public class MaasWatermarkConverter : MaasResponseConverterBase
    {
        // Нам нужно лишь отобразить информацию о мультипликаторе (см. аннотацию цвета на редах). Значения фич стейтов - значения мультипликаторов 
        // Ещё нужно применить мультипликаторы. Визуал (покраску иконок) осуществляет NRE к сожалению. Если попробовать создать конфиг на встройку ресет нотифая, то этого не будет, потому что
        // ApplyBoosterNotify стоит раньше в SilverLionController
        public override void Convert(IJsonToken watermarkResponse, IGameResponse nreGameResponse)
        {
            var nreSpinResult = ((NreSpinResponse)nreGameResponse).spinResult;

            var data = watermarkResponse.SelectToken("data");

            var nreFeaturesTriggers = new List<NreFeaturesTrigger>();

            foreach (var item in data)
            {
                var position = MaasResponseDecoder.DecodeIconIndex(item.SelectToken("position").ToString());
                var value = item.SelectToken("value").ToObject<double>();

                var featuresTrigger = new NreFeaturesTrigger
                {
                    TriggerId = position,
                    TriggerType = "ICON",
                    TargetType = "VIEW_REELS",
                    WinType = FeaturesType.MULTIPLIER,
                    Values = new object[]
                    {
                        value
                    }
                };
                nreFeaturesTriggers.Add(featuresTrigger);
            }

            nreSpinResult.features =
                nreSpinResult.features.Concat(nreFeaturesTriggers.ToArray()).ToArray();
        }
    }
}
