/*
 * Maps a mini-game win response from the server model into the client's SpinMiniGameWinResponse.
 * ConvertObject copies most fields directly and keeps the source object as RawResponse, while the
 * helpers rebuild the nested parts: user status becomes a balance-only UserStatus, and scatter
 * features and their prizes are projected into client types. Missing feature or prize lists become
 * empty arrays, but a missing user status stays null.
 */
using System;
using System.Linq;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.GameNRE.Model;
using Core.Utils;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.GameSharing.API.Model;

namespace BRITEVEX.Machines.Networking.Providers
{
    public class NreSpinMiniGameWinResponseProvider : IProvider<NreSpinMiniGameWinResponse, SpinMiniGameWinResponse>
    {
        /// <summary>
        /// Only the win type string goes through ProviderHelper.GetWinType; every other field is
        /// assigned unchanged.
        /// </summary>
        public SpinMiniGameWinResponse ConvertObject(NreSpinMiniGameWinResponse obj)
        {
            var scatterFeatures = GetScatterFeatures(obj);
            var miniGameResult = obj.miniGameResult;
            var userStatus = GetUserStatus(obj);

            var spinMiniGameWinResponse = new SpinMiniGameWinResponse
            {
                RawResponse = obj,
                BonusGameWon = obj.bonusGameWon,
                PossibleWins = obj.possibleWins,
                ScatterFeatures = scatterFeatures,
                MiniGameResults = miniGameResult,
                WinFreeSpinsCount = obj.winFreeSpinsCount,
                WinFreeSpinsMultiplier = obj.winFreeSpinsMultiplier,
                ProgressiveMultiplier = obj.progressiveMultiplier,
                ProgressivePrizePool = obj.progressivePrizePool,
                TotalFreeSpinCount = obj.totalFreeSpinCount,
                FreeSpinModeId = obj.freeSpinModeId,
                WinType = ProviderHelper.GetWinType(obj.winType),
                Choose = obj.choose,
                UserStatus = userStatus,
                FeatureStates = obj.FeatureStates,
                WinTypes = obj.winTypes,
                BonusWinSum = obj.bonusWinSum,
                InitialFsWinAmount = obj.initialFreeSpinsAmount
            };
 
            return spinMiniGameWinResponse;
        }

        /// <summary>
        /// Returns null rather than an empty status when the server sent none, so callers must
        /// check UserStatus before reading Balance; only balanceInCoins is carried over.
        /// </summary>
        private UserStatus GetUserStatus(NreSpinMiniGameWinResponse nreSpinMiniGameWinResponse)
        {
            UserStatus userStatus = null;
            if (nreSpinMiniGameWinResponse.userStatus != null)
            {
                userStatus = new UserStatus
                {
                    Balance = nreSpinMiniGameWinResponse.userStatus.balanceInCoins
                };
            }

            return userStatus;
        }

        /// <summary>
        /// Each server feature becomes one ScatterFeature with prizes from GetScatterFeaturePrizes;
        /// a null list yields an empty array so callers can iterate without a null check.
        /// </summary>
        private ScatterFeature[] GetScatterFeatures(NreSpinMiniGameWinResponse nreSpinMiniGameWinResponse)
        {
            ScatterFeature[] scatterFeatures;

            if (nreSpinMiniGameWinResponse.fatures != null)
            {
                scatterFeatures = nreSpinMiniGameWinResponse.fatures
                    .Select(feature => new ScatterFeature
                    {
                        BetMultiplier = feature.betMultiplier,
                        FreeSpins = feature.freeSpins,
                        FreeSpinsMultiplier = feature.freeSpinsMultiplier,
                        Id = feature.id,
                        Bonus = feature.bonus,
                        ProgressiveMultiplier = feature.progressiveMultiplier,
                        Prizes = GetScatterFeaturePrizes(feature),
                    })
                    .ToArray();
            }
            else
            {
                scatterFeatures = Array<ScatterFeature>.Empty;
            }

            return scatterFeatures;
        }

        /// <summary>
        /// Converts prizes one to one; a prize without a win type keeps a null WinType, and of a
        /// present win type only the id is copied.
        /// </summary>
        private ScatterFeaturePrize[] GetScatterFeaturePrizes(NreScatterFeature feature)
        {
            ScatterFeaturePrize[] prizes;

            if (feature.prizes != null)
            {
                prizes = feature.prizes.Select(prize => new ScatterFeaturePrize
                {
                    WinType = (prize.winType == null) ? null : new ScatterPrizeWinType { Id = prize.winType.id},
                    Value = prize.value,
                }).ToArray();
            }
            else
            {
                prizes = Array<ScatterFeaturePrize>.Empty;
            }

            return prizes;
        }
    }
}
