// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconEnumeratorComponent is
// used here but not held by this program: the multi-engine machine's icon enumerators (the fake reels), one an engine of the
// reel config; the icon enumerator component of a multi-engine machine (the machines' component lists replace that one by it).
// Each engine's strip comes from its game config's static reels (shifted as the reel probe prepares them) and is handed to
// the engine's enumerator; a spin's answer gives each engine's win tapes (its part of the view reels); when an engine's last
// reel stops, the strip saved for it comes back. Machines override how strips are made and handed on.
using System;
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Games.Common;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineIconEnumeratorComponent : IconEnumeratorComponent, IMultiEngineIconEnumerator
    {
        private IReadOnlyList<IIconEnumerator> _iconEnumerators;

        public MultiEngineIconEnumeratorComponent() { }

        public MultiEngineIconEnumeratorComponent(Monosyne.Game game, MultiEngineReelConfigComponent configComponent,
            MultiEngineResponseHolderComponent responseHolder)
        {
            Game = game;
            ConfigComponent = configComponent;
            ResponseHolder = responseHolder;
        }

        /// <summary>The game the machine runs in (its random source shifts the strips).</summary>
        protected Monosyne.Game Game { get; }

        protected MultiEngineReelConfigComponent ConfigComponent { get; }

        /// <summary>Each engine's part of the last answer.</summary>
        protected MultiEngineResponseHolderComponent ResponseHolder { get; }

        /// <summary>Whether the strips from the config get the reel probe's random shift.</summary>
        protected bool ApplyReelsShift { get; set; } = true;

        /// <summary>Each engine's strip as handed to its enumerator.</summary>
        public List<List<int>>[] CurrentFakeReels { get; set; } = new List<List<int>>[0];

        /// <summary>Each engine's strip kept to come back once its reels stop.</summary>
        public List<List<int>>[] SavedFakeReels { get; set; } = new List<List<int>>[0];

        /// <summary>One enumerator an engine, made on first use from the engines' reel configs.</summary>
        public virtual IReadOnlyList<IIconEnumerator> IconEnumerators
        {
            get => _iconEnumerators ?? (_iconEnumerators = CreateIconEnumerators());
            set => _iconEnumerators = value;
        }

        /// <summary>The reel engine component whose engines spin through these enumerators.</summary>
        protected MultiEngineReelEngineComponent ReelEngineComponent { get; private set; }

        public virtual void WithReelEngineComponent(MultiEngineReelEngineComponent reelEngineComponent)
        {
            if (ReelEngineComponent != null)
                ReelEngineComponent.ReelStopped -= ReelEngineOnReelStopped;
            ReelEngineComponent = reelEngineComponent;
            if (ReelEngineComponent != null)
                ReelEngineComponent.ReelStopped += ReelEngineOnReelStopped;
        }

        protected int EnginesCount => ConfigComponent?.EnginesCount ?? 1;

        /// <summary>
        /// Instead of the single enumerator of the icon enumerator component (which the machines replace by this one): the
        /// engines' strips; the first engine's enumerator is the game's.
        /// </summary>
        protected override void OnInitialize()
        {
            CurrentFakeReels = new List<List<int>>[EnginesCount];
            SavedFakeReels = new List<List<int>>[EnginesCount];
            for (var engineIndex = 0; engineIndex < EnginesCount; engineIndex++)
            {
                var fakeReels = GetCurrentFakeReelsForReelEngine(engineIndex);
                if (fakeReels != null)
                    AssignFakeReels(engineIndex, fakeReels);
            }
            GameEnvironment.IconEnumerator = IconEnumerators.FirstOrDefault();
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (StateMachine != null)
                StateMachine.MakeRequest.ParamedEntered += OnResponse;
        }

        protected override void OnStop()
        {
            if (StateMachine != null)
                StateMachine.MakeRequest.ParamedEntered -= OnResponse;
            base.OnStop();
        }

        protected override void OnDispose()
        {
            WithReelEngineComponent(null);
            base.OnDispose();
        }

        private void OnResponse(SpinResponseEx current, SpinResponseEx previous) => InjectWinTapes(current, previous);

        private IReadOnlyList<IIconEnumerator> CreateIconEnumerators() =>
            Enumerable.Range(0, EnginesCount)
                .Select(index => CreateIconEnumerator(index, ConfigComponent?.ReelConfigs?.ElementAtOrDefault(index) ?? GameEnvironment.ReelConfig))
                .ToList();

        /// <summary>The engine's enumerator: the engine's symbols over its reels and rows.</summary>
        protected virtual IIconEnumerator CreateIconEnumerator(int engineIndex, IReelsConfig reelsConfig) =>
            new SymbolEnumerator(reelsConfig.ReelCount, reelsConfig.LineCount,
                ConfigComponent?.SlotsParams?.ElementAtOrDefault(engineIndex)?.Symbols ?? new List<Symbol>(), GetIconsRandomFunc(engineIndex));

        /// <summary>The engine's strip from its game config's static reels, or none where the config has none.</summary>
        protected virtual List<List<int>> GetCurrentFakeReelsForReelEngine(int engineIndex)
        {
            var spinedReels = ConfigComponent?.GameConfigs?.ElementAtOrDefault(engineIndex)?.StaticConfig?.SpinedReels;
            if (spinedReels == null)
                return null;
            return ReelsProbe.PrepareSpinedReels(ConfigComponent.SlotsParams[engineIndex],
                ReelsProbe.ToLineReel(ReelsProbe.GetSpinedReels(spinedReels)), Game?.Random, ApplyReelsShift);
        }

        /// <summary>Makes the strip the engine's current one and hands it to its enumerator.</summary>
        protected virtual void AssignFakeReels(int index, List<List<int>> newFakeReels)
        {
            CurrentFakeReels[index] = newFakeReels;
            if (newFakeReels != null)
                IconEnumerators.ElementAtOrDefault(index)?.SetSpinedReels(newFakeReels);
        }

        public virtual List<List<int>> CopyReels(List<List<int>> newFakeReels) =>
            newFakeReels?.Select(reel => reel.ToList()).ToList();

        /// <summary>An icon of the reel's current strip, picked at random (an engine with no strip gives icon 0).</summary>
        protected virtual Func<int, int> GetIconsRandomFunc(int index) =>
            reelIndex =>
            {
                var reel = CurrentFakeReels.ElementAtOrDefault(index)?.ElementAtOrDefault(reelIndex);
                return reel == null || reel.Count == 0 ? 0 : reel[(Game?.Random ?? new Random()).Next(reel.Count)];
            };

        protected virtual int GetReelCount(int engineIndex) =>
            ConfigComponent?.ReelConfigs?.ElementAtOrDefault(engineIndex)?.ReelCount ?? Params.SlotColumns;

        /// <summary>Each engine's reels stop on its part of the answer's view reels.</summary>
        protected virtual void InjectWinTapes(SpinResponseEx current, SpinResponseEx previous)
        {
            var subViewReels = ResponseHolder?.SubViewReels;
            if (subViewReels == null)
                return;
            for (var engineIndex = 0; engineIndex < subViewReels.Length && engineIndex < IconEnumerators.Count; engineIndex++)
            {
                var reels = subViewReels[engineIndex];
                if (reels == null)
                    continue;
                for (var reel = 0; reel < reels.Count; reel++)
                    IconEnumerators[engineIndex].SetWinTapes(reel, reels[reel]);
            }
        }

        /// <summary>Once an engine's last reel stops, its saved strip comes back.</summary>
        protected virtual void ReelEngineOnReelStopped(EngineInfo engineInfo, int reel)
        {
            var index = engineInfo.Index;
            if (reel == GetReelCount(index) - 1 && SavedFakeReels.ElementAtOrDefault(index) != null)
                AssignFakeReels(index, CopyReels(SavedFakeReels[index]));
        }
    }
}
