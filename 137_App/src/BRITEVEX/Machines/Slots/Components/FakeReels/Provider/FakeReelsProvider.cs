// The fake reels provider (BRITEVEX.Machines.Slots.Components.FakeReels.Provider.FakeReelsProvider), written from its callers
// (125's fake-reels icon enumerator and configurator components): keeps the fake reel set a machine's reels spin through
// between results, made from its config's reel strips for the reels mode of the response (regular or free spins) and
// changed by the rules its config adds for each moment (init, spin, response) with the rule data their builders build;
// each set it makes is handed to the machine's icon enumerator as the reels it spins.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Provider
{
    public class FakeReelsProvider : IFakeReelsProvider
    {
        private readonly IIconEnumerator _iconEnumerator;
        private readonly IFakeReelsConfig _config;
        private readonly StartGameResponseEx _startGameResponse;
        private ReelsModelUnit _previousReelSet;

        public FakeReelsProvider(IIconEnumerator iconEnumerator, IFakeReelsConfig config, StartGameResponseEx startGameResponse)
        {
            _iconEnumerator = iconEnumerator;
            _config = config;
            _startGameResponse = startGameResponse;
        }

        public IRuleData RulesData { get; } = new RuleData();

        public ReelsModelUnit ReelSet { get; private set; }

        public void ApplyStartGameResponse()
        {
            RulesData.SetDataValue(RulesValues.SlotParamsKey, _config.SlotParams);
            SetFakeReels(new ReelsAndSpinModeType(ReelsModeFor(null), RulesModeType.Init));
        }

        public void SetEnumeratorInitialReels(List<List<int>> reels = null)
        {
            var initialReels = reels ?? GetInitialReels();
            if (initialReels.Count > 0)
                _iconEnumerator?.SetInitialReels(initialReels);
        }

        public void ApplyInitRules() => CorrectFakeReels(RulesModeType.Init);

        public void ChangeFakeReelsToActual(SpinResponseEx current, SpinResponseEx previous, RulesModeType rulesMode)
        {
            SetResponses(current, previous);
            // A machine whose fake reels change on each response gets a new set every response.
            if (rulesMode == RulesModeType.ResponseChangeFakeReelsOnResponse)
                SetFakeReels(new ReelsAndSpinModeType(ReelsModeFor(current), RulesModeType.Response));
            else
                SetFakeReelsWithCheck(new ReelsAndSpinModeType(ReelsModeFor(current), rulesMode));
        }

        /// <summary>Back to the reel set shown before the last change.</summary>
        public void RestoreFakeReelsAction()
        {
            if (_previousReelSet == null)
                return;
            ReelSet = _previousReelSet;
            _previousReelSet = null;
            Apply();
        }

        public void BeforeCorrectReelOnResponse(SpinResponseEx current, SpinResponseEx previous) => SetResponses(current, previous);

        public void AfterCorrectReelOnResponse(SpinResponseEx current, SpinResponseEx previous) { }

        public void BeforeCorrectReelOnSpin(SpinResponseEx current, SpinResponseEx previous) => SetResponses(current, previous);

        public void AfterCorrectReelOnSpin(SpinResponseEx current, SpinResponseEx previous) { }

        /// <summary>Runs the rules added for this moment and the shown set's reels mode on the set.</summary>
        public void CorrectFakeReels(RulesModeType rulesMode)
        {
            if (ReelSet == null)
                return;
            var reelsMode = ReelSet.Mode.ReelsMode;
            var rules = _config.RulesConfigProvider.GetRulesByRulesModeType(rulesMode)
                .Where(pair => (pair.Key & reelsMode) != 0)
                .SelectMany(pair => pair.Value)
                .ToList();
            if (rules.Count == 0)
                return;
            foreach (var builder in _config.RulesConfigProvider.GetRuleParamsBuilders(rules.SelectMany(rule => rule.Value).Distinct().ToList()))
                RulesData.SetDataValue(builder.Key, builder.Value.Build(RulesData));
            var handlers = rules.Select(rule => rule.Key).Distinct().ToList();
            var chain = _config.RulesChainBuilder?.Build(handlers) ?? new RulesChain.Rules.CompositeRule(handlers.ToArray());
            chain.Process(ReelSet.Reels, RulesData);
            Apply();
        }

        public void SetFakeReels(ReelsAndSpinModeType mode)
        {
            var source = _config.ReelsConfigProvider.GetReelSetSource(mode);
            var builder = _config.ReelSetBuilder ?? new DefaultReelSetBuilder();
            SetFakeReelsWithSource(builder.Build(source), mode);
        }

        /// <summary>A new set only when the reels mode changes (or none is shown yet).</summary>
        public void SetFakeReelsWithCheck(ReelsAndSpinModeType mode)
        {
            if (ReelSet == null || ReelSet.Mode.ReelsMode != mode.ReelsMode)
                SetFakeReels(mode);
        }

        public void SetFakeReelsWithSource(IFakeReelSet source, ReelsAndSpinModeType mode)
        {
            _previousReelSet = ReelSet;
            ReelSet = new ReelsModelUnit(source, mode);
            Apply();
        }

        public List<List<int>> GetInitialReels()
        {
            var start = _config.ReelsConfigProvider.GetStartViewReelsSource();
            if (start.Count == 0 && _startGameResponse?.InitialReels != null)
                start = _startGameResponse.InitialReels.Select(reel => reel.ToList()).ToList();
            return start;
        }

        public List<List<int>> GetSpinedReels() => ReelSet?.Reels.ToList() ?? new List<List<int>>();

        private void SetResponses(SpinResponseEx current, SpinResponseEx previous)
        {
            RulesData.SetDataValue(RulesValues.CurrentResponseKey, current);
            RulesData.SetDataValue(RulesValues.PreviousResponseKey, previous);
        }

        /// <summary>Free spins' reels while the response is in free spins and the config has them, else the regular reels.</summary>
        private ReelsModeType ReelsModeFor(SpinResponseEx response)
        {
            var freeSpins = response?.FreeSpins != null && response.FreeSpins.Count > 0;
            var available = _config.AvailableReelsMode;
            if (freeSpins && (available & ReelsModeType.FreeSpin) != 0)
                return ReelsModeType.FreeSpin;
            return (available & ReelsModeType.Regular) != 0 || available == ReelsModeType.None ? ReelsModeType.Regular : available;
        }

        private void Apply()
        {
            var reels = GetSpinedReels();
            if (reels.Count > 0)
                _iconEnumerator?.SetSpinedReels(reels);
        }
    }
}
