// 125/Wolf3Map's map constants (no file holds them; written from the map popup's callers, in the form of the Grizzly King
// map's constants, whose popup has the same layout). Guessed, no file shows them: the free-spins houses' and gold
// stops' positions on the path, the tutorial-end item's index and the clan avatar size; the visibility buffers are the
// Grizzly King map's.
using System.Collections.Generic;
using Monosyne;

namespace BRITEVEX.Wolf3Map
{
    public class Wolf3MapConstants
    {
        /// <summary>The size of a clan member's avatar asked of the clan service.</summary>
        public static readonly Size AvatarSize = new Size(100, 100);

        /// <summary>The path stops that are free-spins houses.</summary>
        public static readonly HashSet<int> MapFsPositions = new HashSet<int> { 10, 20, 30, 40, 50 };

        /// <summary>The path stops whose win shows the gold prize ("show_1").</summary>
        public static readonly HashSet<int> MapGoldPositions = new HashSet<int> { 5, 15, 25, 35, 45 };

        /// <summary>The map item moved onto the free-spins house when it is won.</summary>
        public const int TutorialEndPositionIndex = 0;

        public static readonly KeyValuePair<int, int> ItemVisibilityBuffer = new KeyValuePair<int, int>(170, 0);

        public static readonly KeyValuePair<int, int> FsItemVisibilityBuffer = new KeyValuePair<int, int>(220, -220);

        public static readonly KeyValuePair<int, int> Bg0VisibilityBuffer = new KeyValuePair<int, int>(1120, -1120);

        public static readonly KeyValuePair<int, int> Bg1VisibilityBuffer = new KeyValuePair<int, int>(1120, -1120);

        public static readonly KeyValuePair<int, int> Bg2VisibilityBuffer = new KeyValuePair<int, int>(1722, -1722);
    }
}
