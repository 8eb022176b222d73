/*
 * Builds an NreStartGameResponse from a router response that carries MAAS game data and smart-bets
 * data. Reels, line count and an initial last spin result come from the MAAS game field, and the
 * balance is copied when userStatus is present. When smart bets list bets, the last total bet and
 * an AVAILABLE_TOTAL_BETS config are added. The path-to-action table is applied last, so its
 * converters can see and overwrite everything set before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JsonParser.Contract;
using JsonParser.Implementation;
using JsonParser.Implementation.Extensions;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Core.Networking.Dto;
using SMLibrary.Generated;
using JsonObject = JsonParser.Implementation.JsonObject;

namespace BRITEVEX.MAAS.Machines.Adapter
{
    public class StartGameResponseAdapter : MaasResponseAdapterBase
    {
        private readonly Dictionary<string, Action<IJsonToken, NreStartGameResponse>> ResponseMapping;

        public StartGameResponseAdapter(Dictionary<string, Action<IJsonToken, NreStartGameResponse>> customMapping)
        {
            var mapping = new Dictionary<string, Action<IJsonToken, NreStartGameResponse>>()
            {
                { "route.next", (a,b) => MaasRouteConverter.Convert(a, b) },

                { "progressions.state.default", (a,b) => MaasProgressionConverter.Convert(a, b) },
                { "progressions.update.default", (a,b) => MaasProgressionConverter.Convert(a, b) },
                { "externalgame", (a,b) => MaasExternalGameOnStartConverter.Convert(a, b) },

                { "freespins.currentFreeSpinAmount", (a,b) => b.lastSpinResult.freeSpins = a.ToObject<int>() },
                { "freespins.totalFreeSpinAmount", (a,b) => b.lastSpinResult.totalFreeSpins = a.ToObject<int>() },
                { "freeSpinData.multiplier", (a,b) => b.lastSpinResult.freeSpinsMultiplier = a.ToObject<int>() },
                { "totalFreeSpinSessions.amount", (a,b) => b.lastSpinResult.totalFreeSpinSessions = a.ToObject<int>() },
                { "freeSpinWon.amount", (a, b) => MaasFreeSpinConverter.Convert(a, b) },
                { "accumulatedWin.value", (a, b) => b.lastSpinResult.initialFsWinAmount = a.ToObject<double>() },
            };

            foreach (var customMapKey in customMapping)
            {
                // Indexer assignment lets a custom entry replace a default that has the same key
                // instead of throwing.
                mapping[customMapKey.Key] = customMapKey.Value;
            }

            ResponseMapping = mapping;
        }

        public NreStartGameResponse ToNreStartGameResponse(RouterResponseDto dto)
        {
            var obj = (JsonObject)JsonObject.FromObject(dto.MaasServiceData);
            var nreStartGameResponse = new NreStartGameResponse();
            // The same reference is assigned to both reelsToSpin and freeSpinsReelsToSpin.
            int[][] viewReels = GetViewReels(obj.SelectToken("gameField.reels"));
            nreStartGameResponse.reelsToSpin = viewReels;
            nreStartGameResponse.linesCount = obj.SelectToken("gameField.linesCount").ToObject<int>();
            nreStartGameResponse.freeSpinsReelsToSpin = viewReels;
            nreStartGameResponse.lastSpinResult = FillNreSpinResult(obj);
            nreStartGameResponse.payTable = new NrePayTable[0];

            // Without a userStatus token the field is left unset, rather than given a zero
            // balance.
            if (obj.SelectToken("userStatus") != null)
            {
                nreStartGameResponse.userStatus = new NreUserStatus
                {
                    balanceInCoins = obj.SelectToken("userStatus.balanceInCoins").ToObject<double>()
                };
            }

            // The start response always reports the bonus game as completed, and configs begins
            // empty so the Concat below has an array to extend.
            nreStartGameResponse.bonusGameCompleted = true;
            nreStartGameResponse.clientConfig = null;
            nreStartGameResponse.configs = new NreStartGameConfig[0];
            nreStartGameResponse.serviceInfo = null;

            var smartBetsObj = (JsonObject)JsonObject.FromObject(dto.SmartBetsServiceData);

            var smartBetsBets = smartBetsObj.SelectToken("bets");

            // The bet block runs only when the smart-bets data has a bets token. Otherwise
            // totalBet keeps its default and no bet config is added.
            if (smartBetsBets != null)
            {
                var betInfo = obj.SelectToken("betInfo");

                // The MAAS betInfo.bet takes precedence over the smart-bets lastBet when both
                // exist.
                if (betInfo == null)
                {
                    nreStartGameResponse.lastSpinResult.totalBet = smartBetsObj.SelectToken("lastBet").ToObject<long>();
                }
                else
                {
                    nreStartGameResponse.lastSpinResult.totalBet = betInfo.SelectToken("bet").ToObject<long>();
                }

                // Only the keys of bets are used, each parsed as a long in dictionary enumeration
                // order, so keys 100 and 250 give [100, 250]. A non-numeric key makes long.Parse
                // throw.
                var totalBetVal = smartBetsBets.ToObject<Dictionary<string, string>>().Select(b => long.Parse(b.Key)).ToArray();

                // The config holds a one-element totalBets array built from the parsed bets and
                // the higherMaxBet flag.
                var availableTotalBetsConfig = new NreStartGameConfig
                {
                    featureType = "AVAILABLE_TOTAL_BETS",
                    values = new Dictionary<string, object>
                    {
                        {
                            "totalBets", new[]
                            {
                                new NreTotalBets
                                {
                                    availableTotalBets = totalBetVal,
                                    higherMaxBet = smartBetsObj.SelectToken("higherMaxBet").ToObject<bool>(),
                                }
                            }
                        }
                    }.ToJson(),
                };

                nreStartGameResponse.configs = nreStartGameResponse.configs.Concat(new []{ availableTotalBetsConfig }).ToArray();
            }

            // Mapping runs after every field above is set, so the mapped converters can read and
            // overwrite those fields, and the free-spin entries write into the lastSpinResult
            // built here.
            MapResponses(obj, nreStartGameResponse, ResponseMapping);

            return nreStartGameResponse;
        }

        /// <summary>
        /// Gives the last spin result the current reels and line count, empty arrays for each
        /// collection that converters may extend, and a win amount of 0 when there is no winInfo
        /// token.
        /// </summary>
        private NreSpinResult FillNreSpinResult(JsonObject obj)
        {
            return new NreSpinResult
            {
                // from Game Start
                viewReels = GetViewReels(obj.SelectToken("gameField.reels")),
                linesCount = obj.SelectToken("gameField.linesCount").ToObject<int>(),
                features = new NreFeaturesTrigger[0],
                featureStates = new NreFeatureState[0],
                progressiveStates = new NreProgressiveState[0],
                superStacks = new NreSuperStacks[0],
                winLines = new NreWinLine[0],
                extraIconsStatus = new List<List<int>>(),
                gameFieldsIds = new int[0],
                previousCollapsedIcons = new NreCollapsedIcon[0],
                restoredIconsIndexes = new object[0],

                winAmount = obj.SelectToken("winInfo") == null ? 0d : obj.SelectToken("winInfo.winAmount").ToObject<double>()
            };
        }
    }
}
