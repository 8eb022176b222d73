/*
 * Converts jackpot wins, keyed as name_tier, into PERSONAL_JACKPOT triggers for known jackpot
 * names and sums their amounts. Keys whose name part is absent from the mapping are skipped. The
 * triggers go after the spin's existing features. The summed amount only fills winAmount when the
 * spin had no win of its own.
 */
using System.Collections.Generic;
using System.Linq;
using JsonParser.Contract;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.MAAS.Machines.Adapter.Converter
{
    public class MaasPersonalJackpotWonConverter : MaasResponseConverterBase
    {
        /// <summary>
        /// Maps the name part of a key to the prefix of the reported jackpot type; three of the
        /// four entries map to themselves.
        /// </summary>
        private readonly Dictionary<string, string> jackpotWinsToJackpotTypeMapping = new Dictionary<string, string>
        {
            {"calaveraExpressMaasJackpot", "ce"},
            {"PussInFancyShoes", "PussInFancyShoes"},
            {"PussInFancyShoesSlotoquest", "PussInFancyShoesSlotoquest"},
            {"LostTreasures", "LostTreasures"}
        };

        public override void Convert(IJsonToken jackpotWins, IGameResponse nreGameResponse)
        {
            var features = new List<NreFeaturesTrigger>();
            var winAmount = 0.0d;

            foreach (var jackpotWinsToken in jackpotWins)
            {
                var path = jackpotWinsToken.Path.Split('.').Last();
                // Only the first and last underscore segments are used:
                // 'calaveraExpressMaasJackpot_2' yields 'ce_2', and a key with no underscore, such
                // as 'LostTreasures', yields 'LostTreasures_LostTreasures'.
                var idAndTier = path.Split('_');

                var jackpotWinName = idAndTier.First();
                var jackpotTier = idAndTier.Last();
                
                if (jackpotWinsToJackpotTypeMapping.ContainsKey(jackpotWinName))
                {
                    var amount = jackpotWins.SelectToken(path).ToObject<double>();
                    winAmount += amount;
                    features.Add(CreateJackpotWonFeaturesTrigger(jackpotWinsToJackpotTypeMapping[jackpotWinName] + "_" + jackpotTier, amount));
                }
            }

            var spinResponse = (NreSpinResponse)nreGameResponse;
            
            if (features.Count > 0)
                spinResponse.spinResult.features = spinResponse.spinResult.features.Concat(features).ToArray();

            // With a spin winAmount of 5 and jackpots totalling 100, the win stays 5; with a
            // winAmount of 0 it becomes 100.
            if (spinResponse.spinResult.winAmount == 0 && winAmount > 0)
                spinResponse.spinResult.winAmount = winAmount;
        }

        /// <summary>
        /// Wraps the amount as the sole goods item, with sku id 0, under the key amount.
        /// </summary>
        private NreFeaturesTrigger CreateJackpotWonFeaturesTrigger(string jackpotType, double amount)
        {
            const FeaturesType winType = FeaturesType.PERSONAL_JACKPOT;
            
            var goodsItem = new NreGoodsItem
            {
                skuId = 0,
                skuData = new Dictionary<string, double> {{"amount", amount}}
            };
            var jackpotWon = new NrePersonalJackpotWon
            {
                jackpotType = jackpotType,
                goods = new [] {goodsItem}
            };
            
            return CreateNreFeaturesTrigger(0, "PERSONAL_JACKPOT", winType, new object[] {jackpotWon}, 0, "USER");
        }
    }
}
