// The program's fake-reels configuration (BRITEVEX.Machines.Slots.Components.FakeReels.Config.FakeReelsConfig), written
// from its callers (125's fake-reel icon enumerator components and the machines' configurations): holds the reel sources,
// the rules, the rule chain and reel set builders, the reel modes and the icon enumerator provider a machine hands it, and
// on Initialize keeps the game's config, params and start response and readies the icon enumerator provider from them.
using System;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.Machines.Slots.Info;
using ReelsEngine.BaseGame.Config;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config
{
    public class FakeReelsConfig : IFakeReelsConfig
    {
        /// <summary>The reel modes the rules serve when a machine names none: regular and free spins.</summary>
        public const ReelsModeType DefaultReelsModes = ReelsModeType.Regular | ReelsModeType.FreeSpin;

        public FakeReelsConfig(IReelsConfigProvider reelsConfigProvider, IRulesConfigProvider iconRulesConfigProvider,
            IFakeReelSetBuilder fakeReelSetBuilder, IRulesChainBuilder rulesChainBuilder, ReelsModeType reelsMode = DefaultReelsModes,
            IIconEnumeratorProvider iconEnumeratorProvider = null, FakeReelModeTypeSelector fakeReelModeTypeSelector = null)
        {
            ReelsConfigProvider = reelsConfigProvider;
            RulesConfigProvider = iconRulesConfigProvider;
            ReelSetBuilder = fakeReelSetBuilder;
            RulesChainBuilder = rulesChainBuilder;
            AvailableReelsMode = reelsMode;
            IconEnumeratorProvider = iconEnumeratorProvider;
            FakeReelModeTypeSelector = fakeReelModeTypeSelector;
        }

        /// <summary>The same, for the caller (machine 456) that names the mode selector <c>selector</c>; a null mode
        /// is the default modes.</summary>
        public FakeReelsConfig(IReelsConfigProvider reelsConfigProvider, IRulesConfigProvider rulesConfigProvider,
            IFakeReelSetBuilder reelSetBuilder, IRulesChainBuilder rulesChainBuilder, ReelsModeType? reelsMode,
            IIconEnumeratorProvider iconEnumeratorProvider, FakeReelModeTypeSelector selector)
            : this(reelsConfigProvider, rulesConfigProvider, reelSetBuilder, rulesChainBuilder, reelsMode ?? DefaultReelsModes,
                iconEnumeratorProvider, selector)
        {
        }

        public IBetRange BetRange { get; private set; }

        public IReelsConfigProvider ReelsConfigProvider { get; }

        public IRulesConfigProvider RulesConfigProvider { get; }

        public IRulesChainBuilder RulesChainBuilder { get; }

        public IFakeReelSetBuilder ReelSetBuilder { get; }

        public ReelsModeType AvailableReelsMode { get; }

        public IIconEnumeratorProvider IconEnumeratorProvider { get; }

        public FakeReelModeTypeSelector FakeReelModeTypeSelector { get; }

        public SlotParams SlotParams { get; private set; }

        /// <summary>The data the providers read their sources from, made on Initialize.</summary>
        public ConfigDataSource ConfigDataSource { get; private set; }

        public IPromotionEnabledProvider PromotionEnabledProvider { get; private set; }

        public void Initialize(IGameConfig gameConfig, SlotParams slotParams, StartGameResponseEx startResponse,
            Random random, IPromotionEnabledProvider promotionEnabledProvider, IBetRange betRange)
        {
            SlotParams = slotParams;
            BetRange = betRange;
            PromotionEnabledProvider = promotionEnabledProvider;
            ConfigDataSource = new ConfigDataSource
            {
                GameConfig = gameConfig,
                StartGameResponse = startResponse,
                SlotParams = slotParams,
                Random = random
            };
            (ReelsConfigProvider as ReelsConfigProvider)?.Initialize(ConfigDataSource);
            (RulesConfigProvider as DefaultRulesConfigProvider)?.Initialize(ConfigDataSource);
            IconEnumeratorProvider?.Initialize(ReelsConfigProvider, ConfigDataSource);
        }
    }
}
