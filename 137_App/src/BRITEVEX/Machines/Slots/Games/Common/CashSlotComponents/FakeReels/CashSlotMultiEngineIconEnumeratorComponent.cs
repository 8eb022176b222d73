// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels.CashSlotMultiEngineIconEnumeratorComponent
// is used here but not held by this program: the cash slots' fake reels over the multi-engine ones. Each engine's strips come from
// its game config (static reels, or its free-spin reels during free spins); the context's fake icon on them becomes a fast-cash
// icon picked by the context's cumulative probabilities (percent, ending at 100), and each fast-cash icon shows its value (the
// total bet, unless a machine says otherwise); respins fix the fast-cash icons at the value the machine gives. The machines
// override which icons are replaced, by which, and how values are shown.
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext.Utils;
using ReelsEngine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelsModeSelector;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels
{
    public partial class CashSlotMultiEngineIconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private RangeFormatContainer _valueFormatter;

        public CashSlotMultiEngineIconEnumeratorComponent() { }

        public CashSlotMultiEngineIconEnumeratorComponent(Monosyne.Game game, MultiEngineReelConfigComponent configComponent,
            MultiEngineResponseHolderComponent responseHolder, BetManager betManager, MultiEngineIconModelComponent iconModelComponent,
            MultiEngineIconRenderObjectComponent iconRenderObjectComponent)
            : base(game, configComponent, responseHolder)
        {
            BetManager = betManager;
            IconModelComponent = iconModelComponent;
            IconRenderObjectComponent = iconRenderObjectComponent;
        }

        protected BetManager BetManager { get; }

        protected MultiEngineIconModelComponent IconModelComponent { get; }

        protected MultiEngineIconRenderObjectComponent IconRenderObjectComponent { get; }

        /// <summary>The machine's cash-slot settings (its Configure sets them).</summary>
        public virtual CashSlotContext CashSlotsContext { get; set; }

        /// <summary>Which engines are the default and the independent reels of a response; made from the context unless set.</summary>
        public virtual ICashReelsModeIdSelector CashReelsModeIdSelector { get; set; }

        /// <summary>The reel engine component (the engines' entity caches the big icons are drawn through).</summary>
        protected MultiEngineReelEngineComponent _reelEngineComponent => ReelEngineComponent;

        protected override void OnInitialize()
        {
            if (CashReelsModeIdSelector == null && CashSlotsContext != null)
                CashReelsModeIdSelector = new CashReelsModeIdSelector(CashSlotsContext.DefaultReelsModeIds, CashSlotsContext.IndependentReelsModeIds);
            base.OnInitialize();
        }

        protected override void OnStart()
        {
            base.OnStart();
            var slotState = GameEnvironment.SlotState;
            slotState.StartGeneralFreeSpins += OnStartGeneralFreeSpins;
            slotState.StopGeneralFreeSpins += OnStopGeneralFreeSpins;
            slotState.StartGeneralRespin += OnStartGeneralRespin;
            slotState.StopGeneralRespin += OnStopGeneralRespin;
            if (StateMachine != null)
                StateMachine.MakeRequest.ParamedEntered += OnResponseForActiveStrips;
        }

        protected override void OnStop()
        {
            var slotState = GameEnvironment.SlotState;
            slotState.StartGeneralFreeSpins -= OnStartGeneralFreeSpins;
            slotState.StopGeneralFreeSpins -= OnStopGeneralFreeSpins;
            slotState.StartGeneralRespin -= OnStartGeneralRespin;
            slotState.StopGeneralRespin -= OnStopGeneralRespin;
            if (StateMachine != null)
                StateMachine.MakeRequest.ParamedEntered -= OnResponseForActiveStrips;
            base.OnStop();
        }

        private void OnResponseForActiveStrips(SpinResponseEx current, SpinResponseEx previous) => UpdateActiveReelStrips();

        private void OnStopGeneralFreeSpins(SpinResponseEx spinResponse) => ChangeFakeReelsToRegular();

        /// <summary>The engine's strip from its static reels, its fake icons replaced and their values shown; the strip is kept.</summary>
        protected override List<List<int>> GetCurrentFakeReelsForReelEngine(int engineIndex)
        {
            var fakeReels = base.GetCurrentFakeReelsForReelEngine(engineIndex);
            if (fakeReels == null)
                return null;
            SavedFakeReels[engineIndex] = CopyReels(fakeReels);
            UpdateFakeIconIdOnReelStrips(engineIndex, fakeReels);
            return fakeReels;
        }

        protected override void AssignFakeReels(int index, List<List<int>> newFakeReels)
        {
            base.AssignFakeReels(index, newFakeReels);
            if (newFakeReels != null)
                UpdateFakeIconTextOnReelStrips(index, newFakeReels);
        }

        /// <summary>Each engine's strips from its free-spin reels (those of the answer's free-spin mode where the config has them).</summary>
        public virtual void ChangeFakeReelsToFree(SpinResponseEx spinResponse)
        {
            for (var engineIndex = 0; engineIndex < EnginesCount; engineIndex++)
            {
                var freeSpinConfig = ConfigComponent?.GameConfigs?.ElementAtOrDefault(engineIndex)?.FreeSpinConfig;
                if (freeSpinConfig == null)
                    continue;
                int[][] spinedReels = null;
                if (spinResponse != null && freeSpinConfig.ReelsByFreeSpinModeId != null)
                    freeSpinConfig.ReelsByFreeSpinModeId.TryGetValue(spinResponse.FreeSpinModeId, out spinedReels);
                spinedReels = spinedReels ?? freeSpinConfig.SpinedReels;
                if (spinedReels == null)
                    continue;
                var fakeReels = ReelsProbe.PrepareSpinedReels(ConfigComponent.SlotsParams[engineIndex],
                    ReelsProbe.ToLineReel(ReelsProbe.GetSpinedReels(spinedReels)), Game?.Random, ApplyReelsShift);
                SavedFakeReels[engineIndex] = CopyReels(fakeReels);
                UpdateFakeIconIdOnReelStrips(engineIndex, fakeReels);
                AssignFakeReels(engineIndex, fakeReels);
            }
        }

        /// <summary>Each engine's strips back from its static reels.</summary>
        public virtual void ChangeFakeReelsToRegular()
        {
            for (var engineIndex = 0; engineIndex < EnginesCount; engineIndex++)
            {
                var fakeReels = GetCurrentFakeReelsForReelEngine(engineIndex);
                if (fakeReels != null)
                    AssignFakeReels(engineIndex, fakeReels);
            }
        }

        /// <summary>Whether the icon on a strip is the fake one to be replaced by a fast-cash icon.</summary>
        protected virtual bool CheckIconIdToUpdate(int iconId) => CashSlotsContext != null && iconId == CashSlotsContext.FakeIconId;

        /// <summary>The icons a fake icon may become: during respins the respin ones, else the engine's own (or the regular ones).</summary>
        protected virtual int[] GetIconIndexesToReplace(int engineIndex, int iconId)
        {
            if (CashSlotsContext == null)
                return new int[0];
            if (GameEnvironment?.SlotState != null && GameEnvironment.SlotState.IsAnyRespin && CashSlotsContext.FastCashIconRespinIndexes != null)
                return CashSlotsContext.FastCashIconRespinIndexes;
            return CashSlotsContext.IconIdsPerEngine?.ElementAtOrDefault(engineIndex)
                   ?? CashSlotsContext.FastCashIconRegularIndexes
                   ?? CashSlotsContext.FastCashIconIndexes
                   ?? new int[0];
        }

        /// <summary>The cumulative chances (percent, the last 100) of the icons a fake icon may become.</summary>
        protected virtual double[] GetProbabilities(int iconId) => CashSlotsContext?.FakeIconProbabilities;

        /// <summary>The icon a fake icon becomes: one of GetIconIndexesToReplace by GetProbabilities (evenly where they don't match).</summary>
        protected virtual int GetIconToReplace(int engineIndex, int iconId)
        {
            var candidates = GetIconIndexesToReplace(engineIndex, iconId);
            if (candidates == null || candidates.Length == 0)
                return iconId;
            var random = Game?.Random ?? new Random();
            var probabilities = GetProbabilities(iconId);
            if (probabilities == null || probabilities.Length != candidates.Length)
                return candidates[random.Next(candidates.Length)];
            var roll = random.NextDouble() * probabilities[probabilities.Length - 1];
            for (var i = 0; i < probabilities.Length; i++)
            {
                if (roll < probabilities[i])
                    return candidates[i];
            }
            return candidates[candidates.Length - 1];
        }

        /// <summary>A reel of the engine's strips as its icon model counts it.</summary>
        protected virtual int GetReelIndex(int engineIndex, int reelIndex) => reelIndex;

        /// <summary>Replaces the fake icons on the engine's strips.</summary>
        public virtual void UpdateFakeIconIdOnReelStrips(int engineIndex, List<List<int>> fakeReels)
        {
            if (fakeReels == null)
                return;
            foreach (var reel in fakeReels)
            {
                for (var i = 0; i < reel.Count; i++)
                {
                    if (CheckIconIdToUpdate(reel[i]))
                        reel[i] = GetIconToReplace(engineIndex, reel[i]);
                }
            }
        }

        /// <summary>Shows the value of each fast-cash icon on the engine's strips.</summary>
        public virtual void UpdateFakeIconTextOnReelStrips(int engineIndex, List<List<int>> fakeReels)
        {
            var textIcons = CashSlotsContext?.FastCashIconFakeReelsChangeTextIndexes ?? CashSlotsContext?.FastCashIconIndexes;
            if (fakeReels == null || textIcons == null)
                return;
            for (var reelIndex = 0; reelIndex < fakeReels.Count; reelIndex++)
            {
                foreach (var iconId in fakeReels[reelIndex].Distinct().Where(textIcons.Contains))
                    UpdateFakeIconText(engineIndex, GetReelIndex(engineIndex, reelIndex), iconId);
            }
        }

        protected virtual void UpdateFakeIconText(int engineIndex, int reelIndex, int iconId)
        {
            var iconModels = IconModelComponent?.IconModels;
            if (iconModels == null || engineIndex >= iconModels.Count)
                return;
            SetIconText(iconModels[engineIndex], reelIndex, iconId, BetManager?.TotalBet ?? 0);
        }

        /// <summary>Writes the value on the icon's node of the engine's icon model.</summary>
        public virtual void SetIconText(IIconModel iconModel, int reelIndex, int iconId, double value)
        {
            var node = iconModel?.Icon(reelIndex, iconId);
            if (node != null)
                node.ChangeText(_valueFormatter != null ? _valueFormatter.Format(value) : value.ToString("0.##"));
        }

        /// <summary>The formatter of the values shown on the icons.</summary>
        public virtual void SetRangeFormatContainer(RangeFormatContainer formatContainer) => _valueFormatter = formatContainer;

        /// <summary>The value the fast-cash icons keep through respins: the total bet.</summary>
        protected virtual double GetFixedFastCashIconValue(SpinResponseEx spinResponse) => BetManager?.TotalBet ?? 0;

        /// <summary>Every engine's fast-cash icons show the value for the respins.</summary>
        protected virtual void FixFastCashIconsOnRespin(double value)
        {
            for (var engineIndex = 0; engineIndex < EnginesCount; engineIndex++)
                FixFastCashIcons(value, engineIndex);
        }

        /// <summary>The engine's fast-cash icons show the value.</summary>
        public virtual void FixFastCashIcons(double value, int engineIndex)
        {
            var iconModels = IconModelComponent?.IconModels;
            var fastCashIcons = CashSlotsContext?.FastCashIconIndexes;
            if (iconModels == null || fastCashIcons == null || engineIndex >= iconModels.Count)
                return;
            for (var reelIndex = 0; reelIndex < GetReelCount(engineIndex); reelIndex++)
            {
                foreach (var iconId in fastCashIcons)
                    SetIconText(iconModels[engineIndex], GetReelIndex(engineIndex, reelIndex), iconId, value);
            }
        }

        protected virtual void OnStartGeneralFreeSpins(SpinResponseEx spinResponse) => ChangeFakeReelsToFree(spinResponse);

        /// <summary>A respin: the fake icons of the current strips become respin icons and the fast-cash values stay fixed.</summary>
        protected virtual void OnStartGeneralRespin(SpinResponseEx spinResponse)
        {
            for (var engineIndex = 0; engineIndex < EnginesCount; engineIndex++)
            {
                var fakeReels = CurrentFakeReels.ElementAtOrDefault(engineIndex);
                if (fakeReels == null)
                    continue;
                UpdateFakeIconIdOnReelStrips(engineIndex, fakeReels);
                AssignFakeReels(engineIndex, fakeReels);
            }
            FixFastCashIconsOnRespin(GetFixedFastCashIconValue(spinResponse));
        }

        protected virtual void OnStopGeneralRespin(SpinResponseEx spinResponse) => ChangeFakeReelsToRegular();

        /// <summary>The engines the answer keeps in play (no -1 in their part of the view reels) get their current strips again.</summary>
        protected virtual void UpdateActiveReelStrips()
        {
            var subViewReels = ResponseHolder?.SubViewReels;
            if (subViewReels == null)
                return;
            for (var engineIndex = 0; engineIndex < EnginesCount && engineIndex < subViewReels.Length; engineIndex++)
            {
                var viewReels = subViewReels[engineIndex];
                if (viewReels == null || viewReels.Any(reel => reel.Contains(-1)))
                    continue;
                AssignFakeReels(engineIndex, CurrentFakeReels[engineIndex]);
            }
        }
    }
}
