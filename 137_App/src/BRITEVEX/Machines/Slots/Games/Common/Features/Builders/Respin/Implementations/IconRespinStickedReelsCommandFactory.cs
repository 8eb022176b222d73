// The respin feature's sticky reels by icons (BRITEVEX.Machines.Slots.Games.Common.Features.Builders.Respin.Implementations.IconRespinStickedReelsCommandFactory),
// written from its caller (machine 510's respin set: reels holding its sticky icons): the reels of the response's view
// reels on which the sticky icons fill the given number of cells.
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.Respin.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.Respin.Implementations
{
    public partial class IconRespinStickedReelsCommandFactory : IRespinStickedReelsCommandFactory
    {
        private readonly int[] _stickyIcons;
        private readonly int _iconsInReel;

        public IconRespinStickedReelsCommandFactory(int[] stickyIcons, int iconsInReel)
        {
            _stickyIcons = stickyIcons;
            _iconsInReel = iconsInReel;
        }

        public int[] GetStickedReels(SpinResponseEx responseEx) =>
            (responseEx?.ViewReels ?? new System.Collections.Generic.List<System.Collections.Generic.List<int>>())
                .Select((reel, index) => new { index, count = reel.Count(_stickyIcons.Contains) })
                .Where(reel => reel.count >= _iconsInReel)
                .Select(reel => reel.index)
                .ToArray();
    }
}
