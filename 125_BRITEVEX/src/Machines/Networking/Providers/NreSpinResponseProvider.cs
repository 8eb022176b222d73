/*
 * Turns a server spin response into a SpinResponseEx, keeping state between calls because several
 * flags depend on the previous spin. ConvertObject seeds the result from the previous converted
 * response or the start-game response, then InitSpinResponse copies the spin result, derives
 * free-spin and scatter flags, resolves the state machine from the scope and computes the free
 * spins won. Each call stores both the raw spin result and the converted response for the next
 * call, so spins must be converted in order on one instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Utils;
using BRITEVEX.GameNRE.Model;
using XLog;
using SF.Common.Logging;

namespace BRITEVEX.Machines.Networking.Providers
{
    public class NreSpinResponseProvider : IProvider<NreSpinResponse, SpinResponseEx>
    {
        private readonly Lazy<GameStateMachineComponent> _stateMachine;
        /// <summary>
        /// Resolved from _scope in every InitSpinResponse call; while null, icons come from
        /// ProviderHelper instead of the switcher.
        /// </summary>
        private GameStateMachineComponent _stateMachineNotLazy;
        /// <summary>
        /// Raw result of the previous spin, used to correct the free-spins begin flag on gift and
        /// collapsing spins.
        /// </summary>
        private NreSpinResult _previousResponse;
		/// <summary>
		/// Converted previous response; seeds Initialization and is the baseline in
		/// GetWonFreespins.
		/// </summary>
		private SpinResponseEx _previousSpinResponseEx;
        private static readonly Logger Log = LogManager.Default.GetLogger("NreSpinResponseProvider");
        private readonly ILifetimeScope _scope;

        public NreSpinResponseProvider(Lazy<GameStateMachineComponent> stateMachine, ILifetimeScope scope)
        {
            _stateMachine = stateMachine;
            _scope = scope;
        }

        /// <summary>
        /// _previousSpinResponseEx is replaced only after InitSpinResponse, so GetWonFreespins
        /// still compares against the previous spin.
        /// </summary>
        public SpinResponseEx ConvertObject(NreSpinResponse response)
        {
            var result = new SpinResponseEx();
            if (_stateMachine != null && _stateMachineNotLazy != null)
            {
                // _stateMachineNotLazy is only set inside InitSpinResponse, so on the first call
                // it is still null here and initialization is skipped.
                result.Initialization(_previousSpinResponseEx ?? _stateMachineNotLazy.StartGameResponse, _stateMachineNotLazy.StartGameResponse);
            }
            LogViewReels(response.spinResult.viewReels);
            InitSpinResponse(result, response.spinResult);
            // UserStatus is always created, so without server user status Balance keeps its
            // default.
            result.UserStatus = new UserStatus();
            if (response.userStatus != null)
            {
                result.UserStatus.Balance = response.userStatus.balanceInCoins;
            }
            result.ShareTokens = new GameSharing.API.Model.ShareTokenProvider(response.sharedTokens);
            result.Features.Jackpot.TokenId = response.features.jackpot.tokenId;
            result.WinType = ProviderHelper.GetWinType(response.winType);
            result.RawResponse = response;
            _previousSpinResponseEx = result;

            return result;
        }
        
        /// <summary>
        /// Joins each reel with commas inside brackets; reels {1,2} and {3,4} are logged as
        /// ViewReels: [1,2],[3,4].
        /// </summary>
        private static void LogViewReels(int[][] viewReels)
        {
            var viewReelsStrings = new List<string>();
            foreach (int[] reel in viewReels)
            {
                string viewReelsString = string.Join(",", reel);
                viewReelsStrings.Add("[" + viewReelsString + "]");
            }

            string viewReelsStringJoined = string.Join(",", viewReelsStrings);
            Log.Info("ViewReels: " + viewReelsStringJoined);
        }
        
        /// <summary>
        /// Fills resp in place and records result as the previous response at the end, so calling
        /// it outside ConvertObject also shifts the state the next conversion compares against.
        /// </summary>
        public void InitSpinResponse(SpinResponseEx resp, NreSpinResult result)
        {
            resp.ViewReels = ProviderHelper.FlipReels(result.viewReels);

            resp.WinLines = new List<Line>();
            if (result.winLines != null)
            {
                foreach (var winLine in result.winLines)
                {
                    var respWinLine = new Line
                    {
                        LineIndex = winLine.lineId,
                        IconsIndexes = winLine.icons.ToList(),
                        WinAmount = winLine.winAmount,
                        WinMultiplier = winLine.scatterBucksMultiplier,
                        IsBonus = winLine.bonus,
                        IsScatter = winLine.scatter
                    };
                    resp.WinLines.Add(respWinLine);
                }
            }

            bool freeSpinsMini = result.scatterType == "FREE_SPINS" ||
                                 result.scatterType == "FREE_SPINS_WITH_PROGRESSIVE" ||
                                 result.scatterType == "INCREASE_FREE_SPINS_WITHOUT_WIN";
            bool isBonus = IsBonus(result);

            resp.IsBonus = isBonus;
            resp.Bonus = result.bonus;
            // A scatter counts unless its type is a free-spins type, and a completed progressive
            // mini-game counts even without the scatter flag.
            resp.IsScatter = (result.scatter && (!freeSpinsMini || result.scatterType == "MINI_GAME")) || IsProgressiveScatter(result);
            resp.Scatter = result.scatter;
            resp.BonusChoosenRoom = GetBonusChoosenRoom(result);
            resp.RespinCount = result.reSpinCount;
            resp.RestoredIconsIndexes = result.restoredIconsIndexes;
            
            resp.TotalFreeSpins = result.totalFreeSpins;
            resp.GiftFreeSpins = result.giftFreeSpins;
            resp.WinAmount = result.winAmount;
            resp.FreeSpinsAmount = result.freeSpinsAmount;
            // When free spins were won during gift free spins the server value is used directly;
            // otherwise gift wins are subtracted, e.g. 500 with giftFreeSpinsWin 200 gives 300.
            resp.RegularFreeSpinsAmount = result.freeSpinsDuringGiftFreeSpinsCount > 0
                ? result.freeSpinsDuringGiftFreeSpinsWin
                : result.freeSpinsAmount - result.giftFreeSpinsWin;
            resp.InitialFsWinAmount = result.initialFsWinAmount;
            resp.InitialReSpinWinAmount = result.initialReSpinWinAmount;

            // Gift free spins are active when all remaining free spins are gift ones: freeSpins 5
            // with giftFreeSpins 5 is a gift spin, 5 with 3 is not.
            var isGiftFreespins = result.freeSpins == result.giftFreeSpins && result.giftFreeSpins > 0;
            var isBeginFreespins = (result.scatter && freeSpinsMini) || result.features.ByTargetType("USER").ByWinType(FeaturesType.FreeSpin).ByTriggerType("COMBINATION").Any();
            if (_previousResponse != null)
            {
                if (isGiftFreespins)
                {
                    // On a gift spin, free spins begin only if the previous spin still had
                    // non-gift free spins, e.g. previous freeSpins 4 with giftFreeSpins 2.
                    isBeginFreespins = _previousResponse.giftFreeSpins < _previousResponse.freeSpins;
                }
                else if (_previousResponse.collapsing)
                {
                    // After a collapsing spin, free spins begin if the previous spin had no
                    // non-gift free spins and this one has some, or if gift counts match and free
                    // spins grew, e.g. from 3 to 5.
                    isBeginFreespins = (_previousResponse.freeSpins - _previousResponse.giftFreeSpins == 0 && result.freeSpins > 0) ||
                                       (_previousResponse.giftFreeSpins == result.giftFreeSpins && result.freeSpins > _previousResponse.freeSpins);
                }
            }

            resp.FreeSpins = new FreeSpin
            {
                Count = result.freeSpins,
                IsBegin = isBeginFreespins,
                IsGift = isGiftFreespins
            };

            resp.Bet = new Bet
            {
                Lines = result.linesCount,
                TotalBet = result.totalBet
            };

            resp.SuperStacks = result.superStacks;
            resp.FreeSpinsMultiplier = result.freeSpinsMultiplier;
            resp.IncreasingFreeSpinMultiplier = result.increasingFreeSpinMultiplier;
            resp.RandomEventMultiplier = result.randomEventMultiplier;
            resp.ScatterType = result.scatterType;
            resp.RandomFreeSpins = result.randomFreeSpins;
            resp.PayingScatterType = result.payingScatterType;
            resp.MinigameId = result.minigameId;
            resp.MinigamePoolSize = result.minigamePoolSize;
            resp.IsCollapsing = result.collapsing;
            resp.CollapsingWinAmount = result.collapsingWinAmount;
            resp.PreviousCollapsedIcons = result.previousCollapsedIcons;

            resp.FreeSpinModeId = result.freeSpinModeId;

            resp.SurpriseType = result.surpriseType;

            resp.ProgressiveStates = result.progressiveStates;
            resp.RandomWilds = result.randomWilds;
            resp.FeaturesTrigger = result.features;

            resp.FeatureStates = result.featureStates;
            resp.ExtraIconsStatus = result.extraIconsStatus;
            resp.GameFieldsIds = result.gameFieldsIds;
            resp.ClientGuid = result.clientGuid;
            resp.TotalFreeSpinSessions = result.totalFreeSpinSessions;
            resp.AccumulatedFreeSpinsAmount = result.accumulatedFreeSpinAmount;

            // A failed resolution is logged and leaves any instance resolved earlier in place.
            try
            {
                _stateMachineNotLazy = _scope.Resolve<GameStateMachineComponent>();
            }
            catch (Exception e)
            {
                Log.Error(LogCategory.Messaging, string.Format("GameStateMachineComponent cannot be resolved. With message => {0} ", e.Message));
            }
            resp.Icons = _stateMachineNotLazy != null ?
                _stateMachineNotLazy.Switcher.GenerateIcons(resp) : ProviderHelper.ConvertViewReels(resp.ViewReels);
            resp.FreeSpinsWon = GetWonFreespins(resp);
            // Stored last so the gift and collapsing checks above compare against the spin before
            // this one.
            _previousResponse = result;
        }

        /// <summary>
        /// True only when the first active progressive has a START_MINI_GAME checkpoint and full
        /// progress, and the spin is a MINI_GAME scatter with minigameId 3; later active states are
        /// not examined.
        /// </summary>
        private bool IsProgressiveScatter(NreSpinResult result)
        {
            if (result.progressiveStates == null || result.progressiveStates.Length == 0)
            {
                return false;
            }

            if (!result.progressiveStates.Any(p => p.isActive))
            {
                return false;
            }

            var state = result.progressiveStates.First(p => p.isActive);
            if (state.checkpoints == null || state.checkpoints.Length == 0)
            {
                return false;
            }

            return
                state.checkpoints.Any(p => p.winType == "START_MINI_GAME") &&
                state.currentProgress == state.progressiveSize &&
                result.scatterType == "MINI_GAME" &&
                result.minigameId == 3;
        }
        
        /// <summary>
        /// A spin is a bonus when the server flag is set or any feature has the BonusGame or
        /// MiniPach win type; null features count as none.
        /// </summary>
        private bool IsBonus(NreSpinResult result)
        {
            if (result.bonus)
            {
                return true;
            }

            if (result.features != null)
            {
                for (var i = 0; i < result.features.Length; i++)
                {
                    var feature = result.features[i];
                    if (feature.WinType == FeaturesType.BonusGame ||
                        feature.WinType == FeaturesType.MiniPach)
                    {
                        return true;
                    }
                }
            }
            
            return false;
        }
        
        /// <summary>
        /// Prefers the room from the first BonusGame feature's first value, which must be a boxed
        /// int for the cast, and falls back to bonusChoosenRoom otherwise.
        /// </summary>
        private static int GetBonusChoosenRoom(NreSpinResult result)
        {
            var bg = result.features.ByWinType(FeaturesType.BonusGame).FirstOrDefault();
            if (bg != null)
            {
                return (int)((object[])bg.Values)[0];
            }
            return result.bonusChoosenRoom;
        }

        /// <summary>
        /// Free spins won are the rise in count over the previous response, or over the start-game
        /// response before the first spin; a regular free spin uses one, so the previous count is
        /// reduced by one unless the spin is collapsing.
        /// </summary>
        private int GetWonFreespins(SpinResponseEx currentResponse)
        {
            SpinResponseEx previousResponse = null;
            if (_previousSpinResponseEx != null)
            {
                previousResponse = _previousSpinResponseEx;
            }
            else if (_stateMachineNotLazy != null)
            {
                previousResponse = _stateMachineNotLazy.StartGameResponse;
            }

            // With no baseline, the whole count counts as won when the next spin will be the first
            // free spin.
            if (previousResponse == null && currentResponse.Spin.NextSpinWillBeFirstFreeSpin)
            {
                return currentResponse.FreeSpins.Count;
            }

            if (previousResponse != null && 
                (currentResponse.Spin.IsFreeSpinsScatterType 
                    || (currentResponse.SurpriseType == 3)
                    || currentResponse.FeaturesTrigger.ByTargetType("USER").ByWinType(FeaturesType.FreeSpin).Any()))
            {
                // Example: previous 10, current 12, not collapsing gives 12 - 9 = 3; collapsing
                // gives 12 - 10 = 2. Clamping at 0 keeps a previous count of 0 from adding one.
                var prevFS = previousResponse.FreeSpins.Count;
                prevFS = currentResponse.IsCollapsing ? prevFS : (prevFS - 1);
                prevFS = Math.Max(prevFS, 0);
                return currentResponse.FreeSpins.Count - prevFS;
            }

            return 0;
        }
    }
}
