/*
 * Prepares view reels for this game's reel engines, choosing the handling by engine index. Some
 * fields swap icons after a coin grab, and some replace draw icons. Big icons are cleared from all
 * cells except their vertex and sent to the engine through a replacement command.
 * PrepareViewReelForNextReel picks either the coin grab replacement or the normal preparation for
 * each engine, then stores the result in ResponseHolder, and later steps read it back from
 * SubViewReels. CashSlotsBigIconsContext must be assigned before big icon handling runs, because
 * the constructor does not set it.
 */
namespace BRITEVEX.Machines.Games.Game480.Slot.GameStateMachine
{
    using BRITEVEX.AutofacExtensions.Factories;
    using BRITEVEX.Machines.Slots.Components;
    using BRITEVEX.Machines.Slots.Components.MultiEngine;
    using BRITEVEX.Machines.Slots.Games.Common;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.GameStateMachine;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling;
    using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
    using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.EntityReplacement;
    using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
    using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
    using BRITEVEX.Machines.Slots.Games.Common.Features;
    using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.IconReplacement;
    using BRITEVEX.Machines.UI.Controls;
    using Monosyne.Scene.V3;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Linq.Extras;
    using global::ReelsEngine.BaseGame.ReelNetAPI;
    using BRITEVEX.Machines.Networking.Model;

    internal class CashSquadStateMachineComponent : CashSlotMultiEngineDataDrivenGameStateMachineComponent
    {
        protected readonly CashSlotBigIconCleaningComponent BigIconCleaningComponent;

        /// <summary>
        /// Supplies BigIconSize and BigIconsIndexes to ReplaceBigIcons and to the engine 10 start
        /// path, so it must be set before they run.
        /// </summary>
        public CashSlotBigIconsContext CashSlotsBigIconsContext;

        public CashSquadStateMachineComponent(
            ServiceComponentsHolder serviceComponentsHolder,
            MultiEngineServiceComponentsHolder multiEngineServiceComponentsHolder,
            IAnalyzeResponse featureBuilderComponent,
            IManageableFeatureProvider manageableFeatureProvider,
            ICompositeTotalBetValidator compositeTotalBetValidator,
            ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup,
            ICommandFactory commandFactory,
            FeatureManagerComponent featureManagerComponent,
            CashSlotBigIconCleaningComponent bigIconCleaningComponent)
            : base(serviceComponentsHolder, multiEngineServiceComponentsHolder, featureBuilderComponent, manageableFeatureProvider, compositeTotalBetValidator, compositeTotalBetShowLowBalancePopup, commandFactory, featureManagerComponent)
        {
            this.BigIconCleaningComponent = bigIconCleaningComponent;
        }

        protected override AbstractCheatArea CreateCheatArea()
        {
            MultiEngineCheatArea cheatArea = new MultiEngineCheatArea(this.Game, this.Scenes.ReelScene, this.ConfigComponent, ReelCheatConfig.CustomCheatConfig);
            // Adding the cheat area as a child of the root scene puts it in the scene tree, and
            // the caller receives the same instance.
            this.GameEnvironment.RootScene.AddChild(cheatArea);

            return cheatArea;
        }

        protected override void PrepareViewReelForNextReel(int engineIndex, List<List<int>> viewReels, List<Line> winLines, SpinResponseEx spinResponseEx)
        {
            if (engineIndex == 6)
            {
                // For engine 6, the incoming reels are stored first, so the holder's sub view
                // reels read below already reflect them.
                this.ResponseHolderTakeViewReelActive(engineIndex, viewReels, winLines);
                // Extra handling applies only when a respin has just finished or the last free
                // spin round was played.
                if (spinResponseEx.Respin.IsRespinFinished || spinResponseEx.Spin.WasFreeSpinsLastRound)
                {
                    List<List<int>> viewReelReal = this.ResponseHolder.SubViewReels[engineIndex].CopyReels();

                    viewReels = viewReels.Count != viewReelReal.Count
                        ? this.ExtractSubViewReels(engineIndex, viewReels, false)
                        : viewReels;

                    if (engineIndex == 2)
                    {
                        if (!CashSquadUtils.TryReplaceIconsAfterCoinGrab(engineIndex, spinResponseEx, viewReels, viewReelReal))
                        {
                            this.ReplaceBigIcons(engineIndex, viewReelReal);
                        }
                    }

                    // When the previous respin mode id was 10, the stored reels are prepared
                    // again, big icons are cleared from them, and the method returns early.
                    if ((engineIndex == 6) && (spinResponseEx.Respin.PreviousRespinModeId == 10))
                    {
                        this.PrepareViewReelByEngineIndex(engineIndex, viewReelReal);
                        this.ReplaceBigIcons(engineIndex, viewReelReal);
                        return;
                    }
                }
            }
            else
            {
                List<List<int>> viewReelReal = viewReels.CopyReels();

                bool replaced = false;
                if (CashSquadConstants.RegularModeGameFields.Contains(engineIndex))
                {
                    if (spinResponseEx.Respin.IsRespinFinished || spinResponseEx.Spin.WasFreeSpinsLastRound)
                    {
                        // The response's full view reels are cut down to this engine's part when
                        // their reel count differs from the prepared reels; otherwise they are
                        // used whole.
                        var viewReelReal1 = viewReelReal.Count != ((SpinResponse)spinResponseEx).ViewReels.Count
                                        ? this.ExtractSubViewReels(engineIndex, ((SpinResponse)spinResponseEx).ViewReels, false)
                                        : ((SpinResponse)spinResponseEx).ViewReels;

                        // A successful coin grab replacement skips the normal preparation below.
                        replaced = CashSquadUtils.TryReplaceIconsAfterCoinGrab(
                            engineIndex,
                            spinResponseEx,
                            viewReelReal,
                            viewReelReal1);
                    }
                }

                if (!replaced)
                {
                    this.PrepareViewReelByEngineIndex(engineIndex, viewReelReal);
                }

                // Stores the prepared reels in ResponseHolder, and the next two steps read them
                // back from SubViewReels.
                this.ResponseHolderTakeViewReelActive(engineIndex, viewReelReal, winLines);

                if (CashSquadConstants.CoinGrabModeGameFields.Contains(engineIndex) || CashSquadConstants.FreeSpinModeGameFields.Contains(engineIndex))
                {
                    // Coin grab and free spin fields get their draw icons replaced on the stored
                    // reels.
                    ReplaceDrawIconByReelEngine(engineIndex, ResponseHolder.SubViewReels[engineIndex]);
                }

                if (engineIndex == 10)
                {
                    this.ReplaceBigIcons(engineIndex, ResponseHolder.SubViewReels[engineIndex].CopyReels());
                }
            }
        }

        protected override void PrepareViewReelByEngineIndex(int engineIndex, List<List<int>> viewReels)
        {
            base.PrepareViewReelByEngineIndex(engineIndex, viewReels);

            // Runs after the base preparation. Just before the first respin, on engines listed as
            // independent reels modes (matched against the dictionary's values), fast cash icons
            // with regular ids are replaced by their respin source ids.
            if (this.CurrentResponse.Respin.NextSpinWillBeFirstRespin && this.CashSlotsContext.IndependentReelsModeIds.ContainsValue(engineIndex))
            {
                ReplaceIconFromSourceToTargetCommand replaceIconFromSourceToTargetCommand = new ReplaceIconFromSourceToTargetCommand(
                    viewReels,
                    CashSquadConstants.FastCashIconRegularIndexes,
                    CashSquadConstants.FastCashIconRespinSourceIndexes);
                replaceIconFromSourceToTargetCommand.Execute();
            }
        }

        protected override void PrepareViewReelsForStartSlot(int engineIndex, List<List<int>> viewReels, List<Line> winLines, SpinResponseEx spinResponseEx)
        {
            base.PrepareViewReelsForStartSlot(engineIndex, viewReels, winLines, spinResponseEx);
            // On engine 10, big icons are cleared from non-vertex cells, and then the top fake
            // reel is cleaned using the context's big icon size and ids.
            if (engineIndex == 10)
            {
                this.ReplaceBigIcons(engineIndex, this.ResponseHolder.SubViewReels[engineIndex].CopyReels());
                this.BigIconCleaningComponent.CleanTopIconFakeReelForBigReel(engineIndex, CashSlotsBigIconsContext.BigIconSize, CashSlotsBigIconsContext.BigIconsIndexes);
            }

            if (engineIndex == 6)
            {
                // On engine 6, big icons are set up only when the next spin will be a free spin.
                if (this.CurrentResponse.Spin.NextSpinWillBeFreeSpin)
                {
                    this.BigIconCleaningComponent.SetBigIcons();
                }
            }
        }

        private void ReplaceBigIcons(int engineIndex, List<List<int>> viewReels)
        {
            // Walks every cell. Vertex cells keep their icon, and any other cell holding a big
            // icon id is set to -1. The passed grid is changed in place before the command applies
            // it to the engine.
            for (int reelIndex = 0; reelIndex < viewReels.Count; reelIndex++)
            {
                for (int lineIndex = 0; lineIndex < viewReels[reelIndex].Count; lineIndex++)
                {
                    if (this.BigIconCleaningComponent.IsVertex(new IconLocation(engineIndex, reelIndex, lineIndex)))
                    {
                        continue;
                    }

                    if (this.CashSlotsBigIconsContext.BigIconsIndexes.IndexOf(viewReels[reelIndex][lineIndex]) != -1)
                    {
                        viewReels[reelIndex][lineIndex] = -1;
                    }
                }
            }

            ReplaceIconsEntitiesOnViewReelsCommand replaceCommand = new ReplaceIconsEntitiesOnViewReelsCommand(this.ReelEngineComponent.ReelEngines[engineIndex], viewReels);
            replaceCommand.Execute();
        }
    }
}
