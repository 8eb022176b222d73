/*
 * Turns the jackpot section of the response into jackpot feature triggers and delayed jackpot
 * feature states on a spin result. The won and just-won jackpot maps hold icon positions keyed by
 * jackpot type "0", "1" or "2". GetCutOffPositions merges the two maps into one position list per
 * type and trims each higher type by the type below it. Convert builds the triggers first, for
 * each just-won jackpot and each paid win, then builds states for every won and just-won jackpot.
 * CreateFeatureState is protected so that MaasRestoringJackpotPositionConverter can rebuild only
 * the states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Machines.Adapter.Converter;
using JsonParser.Contract;

namespace BRITEVEX.MAAS.Machines.Adapter.CustomConverters.SilverLionCG
{
    public class MaasJackpotPositionConverter : MaasResponseConverterBase
    {
        /// <summary>
        /// These are the keys of the three jackpot types; their numeric values also serve as
        /// indexes into the list returned by GetCutOffPositions.
        /// </summary>
        private const string Minor = "0";
        private const string Major = "1";
        private const string Grand = "2";

        public override void Convert(IJsonToken maasResponse, IGameResponse nreGameResponse)
        {
            var nreSpinResult = ((NreSpinResponse)nreGameResponse).spinResult;
            CreateFeaturesTrigger(maasResponse, nreSpinResult);
            CreateFeatureState(maasResponse, nreSpinResult);
        }

        private static void CreateFeaturesTrigger(IJsonToken maasResponse, NreSpinResult nreSpinResult)
        {
            var wonJackpots = maasResponse.SelectToken("wonJackpots");
            var justWonJackpots = maasResponse.SelectToken("justWonJackpots");
            var wonJackpotsWins = maasResponse.SelectToken("wonJackpotsWins");

            var cutOffPositions = GetCutOffPositions(wonJackpots, justWonJackpots);

            var nreFeaturesTriggers = new List<NreFeaturesTrigger>();
            var triggerId = 0;
            // Each just-won jackpot produces two triggers that share triggerId, which starts at 1.
            // The first is a COMBINATION trigger carrying the jackpot key. The second is a SPIN
            // trigger whose combination info has the same id and the jackpot's sorted icon
            // positions. For keys "0" and "2" the ids are 1 and 2.
            foreach (var jackpot in justWonJackpots)
            {
                triggerId++;
                nreFeaturesTriggers.Add(new NreFeaturesTrigger
                {
                    TriggerId = triggerId,
                    TriggerType = "COMBINATION",
                    TargetType = "USER",
                    WinType = FeaturesType.WON_REGULAR_JACKPOT,
                    Values = new object[]
                    {
                        jackpot.Path.Split('.')
                            .Last() // для того что бы отобразить корректный текст с информацией о джекпоте, в popups.json(либо в base.json в случае его отсурствия) nre, есть строка "TXT_COMBINATION_JACKPOT_{0}" - {0} и есть этот айдишник.
                    }
                });

                // The key is parsed to index the cut-off list; a key other than 0, 1 or 2 falls
                // outside its three entries and throws.
                var jackpotType = System.Convert.ToInt32(jackpot.Path.Split('.').Last());

                var combinationInfo = new NreCombinationInfo
                {
                    id = triggerId,
                    lineId = 0,
                    positions = ParseIconPositions(cutOffPositions[jackpotType])
                };

                nreFeaturesTriggers.Add(new NreFeaturesTrigger
                {
                    TriggerId = 0,
                    TriggerType = "SPIN",
                    TargetType = "USER",
                    WinType = FeaturesType.COMBINATION,
                    Values = new object[] { combinationInfo }
                });
            }

            // Each paid win becomes a PERSONAL_JACKPOT trigger whose single goods item holds the
            // amount under "amount"; the trigger's jackpot type is the win's key as a string.
            foreach (var wonJackpotsWin in wonJackpotsWins)
            {
                var value = wonJackpotsWin.ToObject<double>();
                var skuData = new Dictionary<string, double> {{"amount", value}};
                var goodsItem = new NreGoodsItem {skuId = 0, skuData = skuData};

                var jackpotWon = new NrePersonalJackpotWon
                {
                    jackpotType = wonJackpotsWin.Path.Split('.').Last(),
                    goods = new[] {goodsItem}
                };

                var featuresTrigger = new NreFeaturesTrigger
                {
                    TriggerId = 0,
                    TriggerType = "PERSONAL_JACKPOT",
                    TargetType = "USER",
                    WinType = FeaturesType.PERSONAL_JACKPOT_WON,
                    Values = new object[] { jackpotWon }
                };
                nreFeaturesTriggers.Add(featuresTrigger);
            }

            nreSpinResult.features =
                nreSpinResult.features.Concat(nreFeaturesTriggers.ToArray()).ToArray();
        }

        protected static void CreateFeatureState(IJsonToken maasResponse, NreSpinResult nreSpinResult)
        {
            var wonJackpots = maasResponse.SelectToken("wonJackpots");
            var justWonJackpots = maasResponse.SelectToken("justWonJackpots");

            var cutOffPositions = GetCutOffPositions(wonJackpots, justWonJackpots);

            // Won states come first, then just-won states; ParseJackpots restarts FeatureId at 0
            // on each call, so the two groups are numbered independently.
            var wonFeatureState = ParseJackpots(wonJackpots, cutOffPositions);
            wonFeatureState.AddRange(ParseJackpots(justWonJackpots, cutOffPositions));

            nreSpinResult.featureStates = nreSpinResult.featureStates.Concat(wonFeatureState).ToArray();
        }

        private static List<NreFeatureState> ParseJackpots(IJsonToken wonJackpots, List<List<string>> preparedPositionList)
        {
            var id = 0;
            var nreFeatureStates = new List<NreFeatureState>();
            foreach (IJsonToken jackpot in wonJackpots)
            {
                // The key selects that type's trimmed positions, which are decoded, sorted and
                // stored as a JSON array next to the key.
                var jackPotType = System.Convert.ToInt32(jackpot.Path.Split('.').Last());
                var positions = ParseIconPositions(preparedPositionList[jackPotType]);
                var values = new[]
                {
                    new NreNameValueItem {name = "JACKPOT_ID", value = jackpot.Path.Split('.').Last()},
                    new NreNameValueItem {name = "POSITIONS", value = JArray.FromObject(positions)}
                };
                nreFeatureStates.Add(new NreFeatureState
                {
                    FeatureId = id,
                    FeatureType = "DELAYED_PERSONAL_JACKPOT",
                    Values = values
                });

                id++;
            }

            return nreFeatureStates;
        }

        // В wonJackpots(массив) может прийти, что выборка по одному из типов джекпотов будет = 0, но в justWonJackpots(массив) будет составлен корректный массив позиций. 
        // visualsData.wonJackpot - только наш. Для корректной отработки среза навесили на корректный массив обоих джекпотов(wonJackpots, justWonJackpots)
        private static List<List<string>> GetCutOffPositions(IJsonToken wonJackpots,
            IJsonToken justWonJackpots)
        {
            // Each type's positions come from wonJackpots, or from justWonJackpots when
            // wonJackpots has none for that type.
            var minorPositions = FindJackpotPositionByType(Minor, wonJackpots, justWonJackpots);
            var majorPositions = FindJackpotPositionByType(Major, wonJackpots, justWonJackpots);
            var grandPositions = FindJackpotPositionByType(Grand, wonJackpots, justWonJackpots);

            var major = new List<string>();
            var grand = new List<string>();

            // Major keeps only the positions not already in minor, and grand keeps only those not
            // in the untrimmed major list; Except also drops duplicates. For minor {a,b}, major
            // {a,b,c} and grand {a,b,c,d}, the result is {a,b}, {c} and {d}. A type with no
            // positions stays an empty list.
            if (majorPositions.Count > 0)
            {
                major = majorPositions.Except(minorPositions).ToList();
            }

            if (grandPositions.Count > 0)
            {
                grand = grandPositions.Except(majorPositions).ToList();
            }

            // The order minor, major, grand is what makes indexes 0, 1 and 2 match the jackpot
            // keys.
            return new List<List<string>>
            {
                minorPositions,
                major,
                grand
            };
        }

        private static List<string> FindJackpotPositionByType(string jackpotType, IJsonToken wonJackpots,
            IJsonToken justWonJackpots)
        {
            var positions = new List<string>();
            positions.AddRange(ExtractJackpotPosition(jackpotType, wonJackpots));
            // The just-won map is read only when the won map yields no positions for this type, so
            // the two maps are never merged.
            if (positions.Count == 0)
            {
                positions.AddRange(ExtractJackpotPosition(jackpotType, justWonJackpots));
            }

            return positions;
        }

        private static List<string> ExtractJackpotPosition(string jackpotType, IJsonToken jackpots)
        {
            var positions = new List<string>();

            // A map with no children yields no positions before any lookup is made, and a missing
            // type key yields none as well; each position is kept as its raw string.
            if (!jackpots.HasValues)
            {
                return positions;
            }
            var jackpot = jackpots.SelectToken(jackpotType);

            if (jackpot != null)
            {
                foreach (var position in jackpot)
                {
                    positions.Add(position.ToString());
                }
            }

            return positions;
        }

        private static int[] ParseIconPositions(List<string> token)
        {
            var iconPositions = new List<int>();
            foreach (var icon in token)
            {
                var iconIndex = MaasResponseDecoder.DecodeIconIndex(icon);
                iconPositions.Add(iconIndex);
            }

            // Decoded indexes are sorted ascending, so positions come out in order whatever their
            // order in the response.
            iconPositions.Sort();
            return iconPositions.ToArray();
        }
    }
}
