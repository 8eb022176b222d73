// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconReels.Renderers.SequentialIconSource is used here but not held by this program.
// The icons a spinning icon-reel cell shows one after another: each cell walks its reel's sequence of icons (the
// machine's icons to rotate), in order and round again; each icon's node is the icon model's.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.IconReels.IconSource;
using BRITEVEX.ReelsEngine;
using Monosyne;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.IconReels.Renderers
{
    public partial class SequentialIconSource : IUpdatableIconSource
    {
        private readonly IIconModel _iconModel;
        private readonly Dictionary<(int Reel, int Line), int> _positions = new Dictionary<(int Reel, int Line), int>();
        private int[][] _iconsToRotate;

        public SequentialIconSource(Size iconSize, IIconModel iconModel, int[][] iconsToRotate)
        {
            Dimensions = iconSize;
            _iconModel = iconModel;
            _iconsToRotate = iconsToRotate ?? new int[0][];
        }

        public Size Dimensions { get; }

        public IconsInfo GetNextIcon(int reel, int line)
        {
            var sequence = reel < _iconsToRotate.Length ? _iconsToRotate[reel] : null;
            if (sequence == null || sequence.Length == 0)
                return new IconsInfo { Id = -1 };
            _positions.TryGetValue((reel, line), out var position);
            var id = sequence[position % sequence.Length];
            _positions[(reel, line)] = (position + 1) % sequence.Length;
            return new IconsInfo { Id = id, Icon = _iconModel?.Icon(reel, id) };
        }

        /// <summary>New sequences; every cell starts again from their first icon.</summary>
        public void UpdateIcons(int[][] icons)
        {
            _iconsToRotate = icons ?? new int[0][];
            _positions.Clear();
        }
    }
}
