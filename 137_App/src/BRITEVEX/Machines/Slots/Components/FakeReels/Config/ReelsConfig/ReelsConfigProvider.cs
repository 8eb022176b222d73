// The program's fake-reel source provider (BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig.ReelsConfigProvider),
// written from its callers: reads the reel strips of the regular and free-spin modes from the game's config, the start
// view from the start response and the size from the slot's params (the config data FakeReelsConfig.Initialize hands it),
// each reel set in the order its order rule gives. The game config stand-in holds no wild, scatter, bonus, replacement or
// multi-cell lists, so those sources are empty until a machine's provider gives them.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.GameNRE.Model.Number;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig
{
    public class ReelsConfigProvider : IReelsConfigProvider
    {
        private readonly IReelsOrderRule _orderRule;

        public ReelsConfigProvider() { }

        public ReelsConfigProvider(IReelsOrderRule orderRule)
        {
            _orderRule = orderRule;
        }

        protected ConfigDataSource ConfigDataSource { get; private set; }

        public virtual void Initialize(ConfigDataSource configDataSource)
        {
            ConfigDataSource = configDataSource;
        }

        /// <summary>One spin mode a reels mode: the regular reels' and the free spins' (the mode the response's free spin
        /// mode id names).</summary>
        public virtual int[] GetSpinModesFromConfig(ReelsModeType reelsModeType) =>
            reelsModeType.HasFlag(ReelsModeType.FreeSpin) ? new[] { 1 } : new[] { 0 };

        public virtual int GetReelSetCount() => 1;

        public virtual ViewReelsSize GetReelSetSize() =>
            new ViewReelsSize(ConfigDataSource.SlotParams.SlotColumns, ConfigDataSource.SlotParams.SlotRows);

        public virtual IReadOnlyList<IReadOnlyList<int>> GetReelSetSource(ReelsAndSpinModeType reelsType)
        {
            var gameConfig = ConfigDataSource.GameConfig;
            var spinConfig = reelsType.ReelsMode.HasFlag(ReelsModeType.FreeSpin)
                ? gameConfig.FreeSpinConfig ?? gameConfig.RegularSpinConfig
                : gameConfig.RegularSpinConfig;
            var reels = spinConfig?.SpinedReels ?? gameConfig.StaticConfig?.SpinedReels ?? new int[0][];
            return Order(reels.Select(reel => reel.ToList()).ToList());
        }

        public virtual List<List<int>> GetStartViewReelsSource()
        {
            var initialReels = ConfigDataSource.StartGameResponse?.InitialReels;
            return initialReels?.Select(reel => reel.ToList()).ToList() ?? new List<List<int>>();
        }

        public virtual IReadOnlyList<int> GetWildSource() => new int[0];

        public virtual IReadOnlyList<int> GetScatterSource() => new int[0];

        public virtual IReadOnlyList<int> GetBonusSource() => new int[0];

        public virtual IReadOnlyList<MultiCellsSymbol> GetMultiCellsSymbolSource() => new MultiCellsSymbol[0];

        public virtual IReadOnlyList<int> GetReplacementSource(ReelsModeType reelsType) => new int[0];

        private IReadOnlyList<IReadOnlyList<int>> Order(List<List<int>> reels) =>
            (_orderRule != null ? _orderRule.Apply(reels) : reels).Cast<IReadOnlyList<int>>().ToList();
    }
}
