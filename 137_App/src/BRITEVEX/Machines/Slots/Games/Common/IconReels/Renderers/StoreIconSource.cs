// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconReels.Renderers.StoreIconSource is used here but not held by this program.
// The icons stored for an icon reel's cells (the first icons, the icons above the stop, the stop icons): each cell gives
// the icon last stored for it, the invalid icon id before any; each icon's node is the icon model's.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.IconReels.IconSource;
using BRITEVEX.ReelsEngine;
using Monosyne;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.IconReels.Renderers
{
    public partial class StoreIconSource : IRotatingIconSource
    {
        private readonly int _invalidIconId;
        private readonly IIconModel _iconModel;
        private readonly Dictionary<(int Reel, int Line), int> _icons = new Dictionary<(int Reel, int Line), int>();

        public StoreIconSource(Size iconSize, int invalidIconId, IIconModel iconModel)
        {
            Dimensions = iconSize;
            _invalidIconId = invalidIconId;
            _iconModel = iconModel;
        }

        public Size Dimensions { get; }

        public virtual void StoreIcon(int reel, int line, int iconIdToReplace) => _icons[(reel, line)] = iconIdToReplace;

        public IconsInfo GetNextIcon(int reel, int line)
        {
            var id = _icons.TryGetValue((reel, line), out var stored) ? stored : _invalidIconId;
            return new IconsInfo { Id = id, Icon = id == _invalidIconId ? null : _iconModel?.Icon(reel, id) };
        }
    }
}
