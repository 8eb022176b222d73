/*
 * Converts a parsed MAAS spin response into an NreSpinResponse through a table from token paths to
 * actions. The constructor merges the default entries with per-game ones. ToNreSpinResponse starts
 * from a response whose collections are empty, and it has MapResponses from the base class apply
 * the table to the parsed data. Some entries set one field directly, while others delegate to a
 * shared converter that fills several fields.
 */
using System;
using System.Collections.Generic;
using JsonParser.Contract;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.MAAS.Machines.Adapter
{
    public class SpinResponseAdapter : MaasResponseAdapterBase
    {
        /// <summary>
        /// The table is built once per adapter and only read afterwards, so every conversion by
        /// this instance uses the same entries.
        /// </summary>
        private readonly Dictionary<string, Action<IJsonToken, NreSpinResponse>> ResponseMapping;

        public SpinResponseAdapter(Dictionary<string, Action<IJsonToken, NreSpinResponse>> customMapping)
        {
            // Keys are dotted token paths, and each action reads its token with ToObject and
            // writes the result into the NRE response. Both progression paths use the same
            // converter.
            var mapping = new Dictionary<string, Action<IJsonToken, NreSpinResponse>>()
            {
                { "winInfo.winAmount", (a, b) => b.spinResult.winAmount = a.ToObject<double>() },
                { "userBalance.balanceInCoins", (a, b) => b.userStatus.balanceInCoins = a.ToObject<double>() },
                { "winType.winType", (a, b) => b.winType = a.ToObject<string>() },
                { "gameField.linesCount", (a, b) => b.spinResult.linesCount = a.ToObject<int>() },
                { "gameField.reels", (a, b) => b.spinResult.viewReels = GetViewReels(a) },

                { "combinations.payload", (a,b) => MaasWinCombinationsConverter.Convert(a, b) },
                { "route.next", (a,b) => MaasRouteConverter.Convert(a, b) },
                { "bonusCombinations.payload", (a,b) => MaasBonusCombinationsConverter.Convert(a,b) },
                { "mysteryIcon.replacements", (a,b) => MaasMysteryIconConverter.Convert(a, b) },
                { "iconReplaced.changes", (a,b) => MaasIconReplacementConverter.Convert(a, b) },
                { "personalJackpot.jackpotWins", (a,b) => MaasPersonalJackpotWonConverter.Convert(a, b) },

                { "freespins.currentFreeSpinAmount", (a,b) => b.spinResult.freeSpins = a.ToObject<int>() },
                { "freespins.totalFreeSpinAmount", (a,b) => b.spinResult.totalFreeSpins = a.ToObject<int>() },
                { "totalFreeSpinSessions.amount", (a,b) => b.spinResult.totalFreeSpinSessions = a.ToObject<int>() },
                { "accumulatedFreeSpins.value", (a,b) => b.spinResult.accumulatedFreeSpinAmount = a.ToObject<int>() },
                { "freeSpinData.multiplier", (a,b) => b.spinResult.freeSpinsMultiplier = a.ToObject<int>() },
                { "freeSpinWon.amount", (a, b) => MaasFreeSpinConverter.Convert(a, b) },
                { "accumulatedWin.value", (a, b) => b.spinResult.initialFsWinAmount = a.ToObject<double>() },

                { "progressions.update.default", (a,b) => MaasProgressionConverter.Convert(a, b) },
                { "progressions.state.default", (a,b) => MaasProgressionConverter.Convert(a, b)},
                { "externalgame", (a,b) => MaasExternalGameOnSpinConverter.Convert(a, b) },
                { "sharedCoupons.coupons", (a,b) => MaasSharedCouponsConverter.Convert(a, b) },
                { "communityJackpot.token", (a, b) => b.features.jackpot.tokenId = a.ToObject<string>() }
            };

            // Custom entries are assigned through the indexer, so a key already among the defaults
            // is replaced by the custom action instead of throwing, and new keys are added.
            foreach (var customMapKey in customMapping)
            {
                mapping[customMapKey.Key] = customMapKey.Value;
            }

            ResponseMapping = mapping;
        }

        public NreSpinResponse ToNreSpinResponse(JsonParser.Implementation.JsonObject responses)
        {
            // Starting from empty arrays lets converters such as the coin-grab one Concat onto
            // features and featureStates without a null check.
            var nreSpinResponse = GetDefaultNreSpinResponse();

            MapResponses(responses, nreSpinResponse, ResponseMapping);
            
            return nreSpinResponse;
        }

        /// <summary>
        /// Every collection a converter may append to starts empty rather than null. This includes
        /// the nested jackpot object, whose tokenId the communityJackpot.token entry writes.
        /// </summary>
        private static NreSpinResponse GetDefaultNreSpinResponse()
        {
            return new NreSpinResponse
            {
                spinResult = new NreSpinResult(),
                userStatus = new NreUserStatus(),
                features = new NreFeaturesInfo
                {
                    jackpot = new NreJackpot(),
                },
                sharedTokens = new NreShareToken[0],
            }.Self(_ =>
             {
                 // These are set in the Self callback because they belong to spinResult, which the
                 // object initializer above creates.
                 _.spinResult.features = new NreFeaturesTrigger[0];
                 _.spinResult.featureStates = new NreFeatureState[0];
                 _.spinResult.progressiveStates = new NreProgressiveState[0];
                 _.spinResult.superStacks = new NreSuperStacks[0];
                 _.spinResult.winLines = new NreWinLine[0];
                 _.spinResult.extraIconsStatus = new List<List<int>>();
                 _.spinResult.gameFieldsIds = new int[0];
                 _.spinResult.previousCollapsedIcons = new NreCollapsedIcon[0];
                 _.spinResult.restoredIconsIndexes = new object[0];
             });
        }
    }
}
