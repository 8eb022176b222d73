// Written from the program's callers: BRITEVEX.Machines.Slots.LineAllocator.Builders.ConfigBuilder is used here but not held by this program.
// Builds a machine's line model data from its scene and its lines config (config/lines_game_field_N.json): the reels'
// geometry from the config's root node (RootName) split into its columns and rows, the win lines through the cells each
// line names (placed by the line allocator's InternalLineConfig), and the outline of each symbol and each reel.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.LineAllocator.Configs;
using Monosyne;
using Monosyne.Polyline;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.LineAllocator.Builders
{
    public partial class ConfigBuilder
    {
        private readonly ContainerNode _scene;
        private readonly InputConfig _config;

        public ConfigBuilder() { }

        public ConfigBuilder(ContainerNode scene, InputConfig inputConfig)
        {
            _scene = scene;
            _config = inputConfig;
        }

        public virtual LineModelData Build()
        {
            var columns = _config.ReelsColumnsCount;
            var rows = _config.ReelsRowsCount;
            var root = (_config.RootName == null ? null : _scene.FindById<AbstractNode>(_config.RootName)) ?? _scene;
            var slotSize = root.BoundingRect.Size();
            var reels = new ReelsConfig
            {
                SlotSize = slotSize,
                SymbolSize = new Vector2D(columns == 0 ? 0 : (float)slotSize.Width / columns, rows == 0 ? 0 : (float)slotSize.Height / rows),
                SymbolOffset = new Vector2D(0, 0),
                FrameSize = slotSize,
                ReelCount = columns,
                LineCount = rows,
                ReelOffset = _config.ReelOffset ?? new float[columns],
                CellOffset = _config.CellOffset ?? new int[columns],
            };
            var lineConfig = _config.IsMultiDirectional
                ? new MultiDirectionalInternalLineConfig(_scene, reels, _config)
                : new InternalLineConfig(_scene, reels, _config);
            var size = reels.SymbolSize;

            Vector2D Center(int reel, int row) =>
                new Vector2D(reel * size.X + size.X / 2, (row + reels.ReelOffset[reel]) * size.Y + size.Y / 2);

            var lines = lineConfig.Items.Select(item =>
            {
                var cells = item.CellsMD != null
                    ? item.CellsMD.Select(c => Center(c[0], c[1]))
                    : (item.Cells ?? new int[0]).Take(columns).Select((row, reel) => Center(reel, row));
                var points = new[] { item.StartAt }.Concat(cells).Concat(new[] { item.EndAt });
                return new PolylinePoints(points.Select(p => new PolylinePoint(p, item.Color)).ToArray());
            }).ToArray();

            var symbols = new List<PolylinePoints>();
            for (var reel = 0; reel < columns; reel++)
                for (var row = 0; row < rows; row++)
                    symbols.Add(Outline(reel * size.X, (row + reels.ReelOffset[reel]) * size.Y, size.X, size.Y));
            var reelBounds = Enumerable.Range(0, columns)
                .Select(reel => Outline(reel * size.X, reels.ReelOffset[reel] * size.Y, size.X, rows * size.Y)).ToArray();

            return new LineModelData
            {
                LinesData = new PolylineSheet(lines),
                SymbolsData = new PolylineSheet(symbols.ToArray()),
                ReelsData = new PolylineSheet(reelBounds),
            };
        }

        private static PolylinePoints Outline(float x, float y, float width, float height) =>
            new PolylinePoints(new[]
            {
                new Vector2D(x, y), new Vector2D(x + width, y), new Vector2D(x + width, y + height), new Vector2D(x, y + height),
                new Vector2D(x, y),
            }.Select(p => new PolylinePoint(p)).ToArray());
    }

    /// <summary>A machine's line model data: its win lines, its symbols' outlines (reel by reel) and its reels' outlines.</summary>
    public class LineModelData
    {
        public PolylineSheet LinesData;
        public PolylineSheet SymbolsData;
        public PolylineSheet ReelsData;
    }
}
