/*
 * Customises the multi-engine icon enumerator. It chooses fake reel strips per engine and builds a
 * big-icon enumerator for engine 6. It also prepares that enumerator's wild tapes when free spins
 * begin, or when a respin ends into free spins. When the FreeSpin state is entered with
 * parameters, it replaces leftover big entities on the upper reels with single hi/lo icons. The
 * engine-6 paths use _enumerator, which is set only by CreateIconEnumerator, so those paths need
 * that method to have run for engine 6 first. Both the enumerator and CashSlotsBigIconsContext
 * must be in place before free spins start.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels.BigIcons;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.EntityReplacement;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Runtime;

namespace BRITEVEX.Machines.Games.Game480.Slot.Icons
{
    public class CashSquadMultiEngineIconEnumeratorComponent
        : CashSlotMultiEngineIconEnumeratorComponent
    {
        /// <summary>
        /// Assigned from outside and handed to the engine-6 enumerator when it is created. It
        /// supplies the big icon's position, size, ids and event id.
        /// </summary>
        public CashSlotBigIconsContext CashSlotsBigIconsContext;
        /// <summary>
        /// Stays null until CreateIconEnumerator runs for engine 6.
        /// </summary>
        private CashSlotBigIconsSymbolEnumerator _enumerator;

        public CashSquadMultiEngineIconEnumeratorComponent(Monosyne.Game game, MultiEngineReelConfigComponent configComponent,
            MultiEngineResponseHolderComponent responseHolder, BetManager betManager,
            MultiEngineIconModelComponent iconModelComponent, MultiEngineIconRenderObjectComponent iconRenderObjectComponent)
                : base(game, configComponent, responseHolder, betManager, iconModelComponent, iconRenderObjectComponent)
        {
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Hooked after base start and unhooked before base stop, so the handler never runs
            // outside the component's active period.
            StateMachine.FreeSpin.ParamedEntered += OnFreeSpins;
        }

        protected override void OnStop()
        {
            StateMachine.FreeSpin.ParamedEntered -= OnFreeSpins;
            base.OnStop();
        }

        protected override List<List<int>> GetCurrentFakeReelsForReelEngine(int engineIndex)
        {
            List<List<int>> fakeReels;
            // Special case: a start-game response for engine 6 that resumes into free spins gets
            // free-spin fake reels instead of the regular ones.
            if (engineIndex == 6 && StartGameResponse.Spin.IsStartGame && StartGameResponse.Spin.NextSpinWillBeFreeSpin)
            {
                // Uses the mode-specific reels only when a mode is set and that mode maps to
                // engine 6. For example, FreeSpinModeId -1, or a mode whose engine is not 6, falls
                // back to the generic free-spin SpinedReels.
                var fakeFsReels = StartGameResponse.FreeSpinModeId == -1 || CashSquadConstants.EngineByFsModeId[StartGameResponse.FreeSpinModeId] != engineIndex
                    ? ConfigComponent.GameConfigs[engineIndex].FreeSpinConfig.SpinedReels
                    : ConfigComponent.GameConfigs[engineIndex].FreeSpinConfig.ReelsByFreeSpinModeId[StartGameResponse.FreeSpinModeId];
                fakeReels = ReelsProbe.PrepareSpinedReels(ConfigComponent.SlotsParams[engineIndex],
                    ReelsProbe.ToLineReel(ReelsProbe.GetSpinedReels(fakeFsReels)), Game.Random, ApplyReelsShift);
            }
            else
                if (CashSquadConstants.CoinGrabModeGameFields.Contains(engineIndex))
                {
                    return base.GetCurrentFakeReelsForReelEngine(engineIndex);
                }
                else
                {
                    // This branch returns directly, so its reels are neither saved to
                    // SavedFakeReels nor passed to UpdateFakeIconIdOnReelStrips.
                    return ReelsProbe.PrepareSpinedReels(ConfigComponent.SlotsParams[engineIndex],
                        ReelsProbe.ToLineReel(ReelsProbe.GetSpinedReels(ConfigComponent.GameConfigs[engineIndex].StaticConfig.SpinedReels)),
                        Game.Random, true);
                }

            // Only the engine-6 free-spin branch reaches here. A copy is saved so later changes to
            // the returned reels do not alter the saved ones.
            SavedFakeReels[engineIndex] = CopyReels(fakeReels);
            UpdateFakeIconIdOnReelStrips(engineIndex, fakeReels);
            return fakeReels;
        }

        protected override global::ReelsEngine.IIconEnumerator CreateIconEnumerator(int engineIndex, global::ReelsEngine.IReelsConfig reelsConfig)
        {
            if (engineIndex == 6)
            {
                return _enumerator = new CashSlotBigIconsSymbolEnumerator(reelsConfig.ReelCount, reelsConfig.LineCount,
                    ConfigComponent.SlotsParams[engineIndex].Symbols, GetIconsRandomFunc(engineIndex), null, false)
                {
                    CashSlotsBigIconsContext = CashSlotsBigIconsContext
                };
            }

            return base.CreateIconEnumerator(engineIndex, reelsConfig);
        }

        protected override void OnStartGeneralFreeSpins(SpinResponseEx spinResponse)
        {
            // The free-spin mode of the current response decides which engine the free spins run
            // on.
            var engineIndex = CashSquadConstants.EngineByFsModeId[CurrentResponse.Spin.FreeSpinsModeId];

            // Engine-6 free spins that begin on game start or on the first free spin get the full
            // big-icon setup and skip the base handling. Every other case falls through to the
            // base path below.
            if (CurrentResponse.Spin.IsStartGame || CashSquadUtils.IsNextSpinWillBeFirstFreeSpin(CurrentResponse))
            {
                if (engineIndex == 6)
                {
                    // Dispatches the context's clean-single-icon event before the fake reels
                    // change and the icons are fixed.
                    GameEnvironment.SlotEventDispatcher.Dispatch(
                        new SlotStateBaseEvent(CashSlotsBigIconsContext.CleanSingleIconEventId, spinResponse, spinResponse, null));
                    ChangeFakeReelsToFree(spinResponse);
                    FixFastCashIcons(GetFixedFastCashIconValue(spinResponse), engineIndex);
                    _enumerator.OnStart = false;
                    RemapSymbols();

                    // Applies the remapped symbols to the engine-6 entities, starting from the big
                    // icon's first reel.
                    _enumerator.SetDrawableIdToEntities(CashSlotsBigIconsContext.BigIconPositionInViewReel.ReelIndex,
                        _reelEngineComponent.ReelEngines[engineIndex].EntityCache,
                        _reelEngineComponent.ReelEngines[engineIndex].EntitiesEngine);
                    return;
                }
            }

            base.OnStartGeneralFreeSpins(spinResponse);
            // After the base handling, the accumulation shift on the big icon's first reel is
            // reset to 0 before the symbols are remapped.
            _enumerator.AccumulationShift[CashSlotsBigIconsContext.BigIconPositionInViewReel.ReelIndex] = 0;
            _enumerator.OnStart = false;
            RemapSymbols();
        }

        protected override void OnStopGeneralRespin(SpinResponseEx spinResponse)
        {
            // A respin that leads into free spins gets the same enumerator preparation as the
            // free-spin start. Any other respin end restores the regular fake reels.
            if (spinResponse.Spin.NextSpinWillBeFreeSpin)
            {
                ChangeFakeReelsToFree(spinResponse);
                _enumerator.AccumulationShift[CashSlotsBigIconsContext.BigIconPositionInViewReel.ReelIndex] = 0;
                _enumerator.OnStart = false;
                RemapSymbols();
            }
            else
            {
                ChangeFakeReelsToRegular();
            }
        }

        /// <summary>
        /// Icon 103 counts as needing an update only while free spins are active. The big fake icon
        /// and the FakeIconsIds are always updated.
        /// </summary>
        protected override bool CheckIconIdToUpdate(int iconId)
        {
            return iconId == CashSlotsBigIconsContext.FakeBigIconId ||
                   (GameEnvironment.SlotState.IsFreespins && iconId == 103) ||
                   CashSquadConstants.FakeIconsIds.Contains(iconId);
        }

        /// <summary>
        /// The checks run in this order: the big fake icon, then 103, then the per-engine fast cash
        /// text indexes for everything else.
        /// </summary>
        protected override int[] GetIconIndexesToReplace(int engineIndex, int iconId)
        {
            if (iconId == CashSlotsBigIconsContext.FakeBigIconId)
                return CashSlotsBigIconsContext.BigChipIconsIndexes;

            if (iconId == 103)
                return CashSquadConstants.EasternFsWildMultipliers;

            return CashSquadConstants.FastCashIconFakeReelsChangeTextIndexesPerEngine[engineIndex];
        }

        protected override double[] GetProbabilities(int iconId)
        {
            return iconId == 103
                ? CashSquadConstants.EasternFsWildIconProbabilities
                : base.GetProbabilities(iconId);
        }

        /// <summary>
        /// Engines not listed among the default reel modes use a linear index, which is converted
        /// to a row index using that engine's SlotRows. Default-mode engines keep the index as
        /// given.
        /// </summary>
        protected override int GetReelIndex(int engineIndex, int reelIndex)
        {
            return !CashSlotsContext.DefaultReelsModeIds.ContainsValue(engineIndex)
                ? LinearMatrixUtils.LinearToRowIndex(reelIndex, ConfigComponent.SlotsParams[engineIndex].SlotRows)
                : reelIndex;
        }

        protected override void UpdateActiveReelStrips()
        {
            for (var engineIndex = 0; engineIndex < ConfigComponent.EnginesCount; engineIndex++)
            {
                var viewReelFromResponse = ResponseHolder.SubViewReels[engineIndex];

                // A null view reel, or any -1 cell, means the engine is skipped. Its fake icon
                // ids, texts and strips stay unchanged.
                if (viewReelFromResponse == null || viewReelFromResponse.Any(r => r.Contains(-1)))
                    continue; // Reel is not active and should not be changed

                UpdateFakeIconIdOnReelStrips(engineIndex, CurrentFakeReels[engineIndex]);
                UpdateFakeIconTextOnReelStrips(engineIndex, CurrentFakeReels[engineIndex]);
                AssignFakeReels(engineIndex, CurrentFakeReels[engineIndex]);
            }
        }

        /// <summary>
        /// Builds win tapes for each reel the big icon spans. For example, with ReelIndex 1, Width
        /// 3 and Height 3, reel 1 gets [BigWildId, -1, -1], and reels 2 and 3 get [-1, -1, -1].
        /// MapSymbols then runs from reel 1.
        /// </summary>
        private void RemapSymbols()
        {
            int start = CashSlotsBigIconsContext.BigIconPositionInViewReel.ReelIndex, end = CashSlotsBigIconsContext.BigIconPositionInViewReel.ReelIndex + CashSlotsBigIconsContext.BigIconSize.Width;
            for (int i = start; i < end; i++)
            {
                int topIconId = i == CashSlotsBigIconsContext.BigIconPositionInViewReel.ReelIndex ? CashSlotsBigIconsContext.BigWildId : -1;
                int[] winTapes = Enumerable.Repeat(-1, CashSlotsBigIconsContext.BigIconSize.Height).ToArray();
                winTapes[0] = topIconId;
                _enumerator.SetWinTapes(i, winTapes);
            }

            _enumerator.MapSymbols(CashSlotsBigIconsContext.BigIconPositionInViewReel.ReelIndex);
        }

        private void OnFreeSpins(SpinResponseEx current, SpinResponseEx previous)
        {
            // no fs cases
            var fsModeId = CashSquadUtils.GetAppliedFreeSpinData(CurrentResponse)?.freeSpinModeId ?? CurrentResponse.Spin.FreeSpinsModeId;
            var engineIndex = CashSquadConstants.EngineByFsModeId[fsModeId];
            if (engineIndex != CashSquadConstants.ApolloFsReelEngineId && engineIndex != CashSquadConstants.EasternFsReelEngineId)
            {
                return;
            }

            // replace fs big entities that might be left on the upper reels with hi/lo icons
            var bigIconSize = new Monosyne.Size(1, 1);
            var iconIds = engineIndex == CashSquadConstants.ApolloFsReelEngineId
                ? CashSquadConstants.ApolloHiLowIconIds
                : CashSquadConstants.EasternHiLowIconIds;
            new ReplaceIconsEntitiesOnUpperReelsCommand(_reelEngineComponent.ReelEngines[engineIndex], Game.Random, bigIconSize,
                    CashSquadConstants.FsActiveReels, iconIds)
                .Execute();
        }
    }
}
