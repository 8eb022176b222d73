// The multi-engine reel config (BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent), written from
// its callers (the machines' slot components add each engine's config; 125's and 126's multi-engine components read it):
// each engine's slot params, its place on the whole field (its first reel and first row) and its win lines; on Initialize
// each engine's reel config is made from its scene's cell markers (icons_holder_N, slot_start_N, slot_end_N; a unit cell
// where the blank scene has none). It is the reel config component of a multi-engine machine.
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.Machines.Slots.Components.Utils;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineReelConfigComponent : ReelConfigComponent
    {
        private readonly SortedDictionary<int, EngineConfig> _engineConfigs = new SortedDictionary<int, EngineConfig>();
        private int? _enginesCount;

        /// <summary>One engine's config: its slot params, its first row and first reel on the field, its win lines.</summary>
        public virtual void AddEngineConfig(int engineIndex, int configStartIndex, int mode, SlotParams slotParams, WinLinesMapping winLinesMapping) =>
            _engineConfigs[engineIndex] = new EngineConfig(configStartIndex, mode, slotParams, winLinesMapping);

        /// <summary>The same, under the names machine 490 gives them (its bottom index is the first row, its reel offset the
        /// first reel).</summary>
        public void AddEngineConfig(SlotParams reelConfig, int engineIdx, int offsetReelIdx, int bottomIdx, WinLinesMapping linesMapping) =>
            AddEngineConfig(engineIdx, bottomIdx, offsetReelIdx, reelConfig, linesMapping);

        /// <summary>The engines added (one past the highest index), unless a machine sets it.</summary>
        public virtual int EnginesCount
        {
            get => _enginesCount ?? (_engineConfigs.Count == 0 ? 1 : _engineConfigs.Keys.Max() + 1);
            set => _enginesCount = value;
        }

        public virtual IReadOnlyList<IGameConfig> GameConfigs => GameEnvironment.GameConfigs;

        public virtual IReadOnlyList<IReelsConfig> ReelConfigs { get; set; }

        public virtual IReadOnlyList<SlotParams> SlotsParams { get; set; }

        /// <summary>Each engine's place on the whole field and its win lines, by engine index.</summary>
        public IReadOnlyList<MultiEngineReelMapping> Mapping { get; private set; }

        public virtual SlotParams GetSlotParams(int reelEngineIndex) => SlotsParams[reelEngineIndex];

        /// <summary>Makes each engine's reel config (instead of the single one of the reel config component); the first is
        /// the game's.</summary>
        protected override void OnInitialize()
        {
            SlotsParams = Enumerable.Range(0, EnginesCount).Select(DefineSlotParams).ToList();
            ReelConfigs = Enumerable.Range(0, EnginesCount).Select(index => CreateReelConfig(index, SlotsParams[index])).ToList();
            Mapping = BuildMapping();
            GameEnvironment.ReelConfig = ReelConfigs[0];
        }

        public override WinLinesMapping[] GetWinLinesMapping() =>
            Enumerable.Range(0, EnginesCount)
                .Select(index => _engineConfigs.TryGetValue(index, out var config) ? config.WinLinesMapping : new WinLinesMapping(1, 0))
                .ToArray();

        /// <summary>The slot params added for the engine, else the machine's own; a data-driven machine adds none and its
        /// machine table's params have no rows or columns: there the engine's game config gives its size.</summary>
        protected virtual SlotParams DefineSlotParams(int index)
        {
            if (_engineConfigs.TryGetValue(index, out var config) && config.SlotParams != null)
                return config.SlotParams;
            var heights = Params.SlotColumns < 0 ? GameConfigs?.ElementAtOrDefault(index)?.StaticConfig?.ReelsHeight : null;
            return heights == null || heights.Length == 0 ? Params : new SlotParams(heights.Max(), heights.Length, Params.WildIcons, Params.ScatterIcons,
                Params.LongIcons, Params.Symbols, Params.IsWide, Params.BonusIcons, Params.DoubleIcons, Params.DubleIdOffset, Params.WildSize, -1, Params.IsMultiEngine);
        }

        protected virtual IReadOnlyList<MultiEngineReelMapping> BuildMapping() =>
            Enumerable.Range(0, EnginesCount).Select(index =>
            {
                var slotParams = SlotsParams[index];
                _engineConfigs.TryGetValue(index, out var config);
                return new MultiEngineReelMapping(
                    new Rectangle(config?.FirstReel ?? 0, config?.FirstRow ?? 0, slotParams.SlotColumns, slotParams.SlotRows),
                    new Size(slotParams.SlotColumns, slotParams.SlotRows),
                    config?.WinLinesMapping ?? new WinLinesMapping(1, 0));
            }).ToList();

        protected virtual IReelsConfig CreateReelConfig(int index, SlotParams parameters)
        {
            var holder = GameEnvironment.RootScene?.BfSearch($"icons_holder_{index}");
            var first = holder?.BfSearch($"slot_start_{index}");
            var last = holder?.BfSearch($"slot_end_{index}");
            var symbolSize = first != null && last != null
                ? ReelConfigUtils.SymbolSizeCalc(first, last, parameters.SlotColumns, parameters.SlotRows)
                : new Vector2D(1, 1);
            return new DefaultReelsConfig(new Vector2D(symbolSize.X * parameters.SlotColumns, symbolSize.Y * parameters.SlotRows),
                symbolSize, parameters.SlotColumns, parameters.SlotRows);
        }

        private sealed class EngineConfig
        {
            public EngineConfig(int firstRow, int firstReel, SlotParams slotParams, WinLinesMapping winLinesMapping)
            {
                FirstRow = firstRow;
                FirstReel = firstReel;
                SlotParams = slotParams;
                WinLinesMapping = winLinesMapping;
            }

            public int FirstRow { get; }

            public int FirstReel { get; }

            public SlotParams SlotParams { get; }

            public WinLinesMapping WinLinesMapping { get; }
        }
    }
}
