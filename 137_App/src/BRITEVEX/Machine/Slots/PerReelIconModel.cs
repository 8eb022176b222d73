// Written from the program's callers: BRITEVEX.Machine.Slots.PerReelIconModel is used here but not held by this program.
// The icon model of machines that draw some icons with a graphic per reel: an icon of the parameters on one of their
// reels is the node its pattern names for that reel (the static pattern when no animated one is given); any other icon
// is the base model's.
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.IconModels;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machine.Slots
{
    public partial class PerReelIconModel : AbstractIconModel
    {
        private const int IconsCount = 33;
        private readonly AbstractNode _icons;
        private readonly PerReelIconParam[] _perReelIcons;

        public PerReelIconModel(AbstractNode icons, AbstractNode soundsScene, IIconNameConvention nameConvention, string[] animationNames, PerReelIconParam[] perReelIcons)
            : base(icons, soundsScene, nameConvention, animationNames, IconsCount, 0)
        {
            _icons = icons;
            _perReelIcons = perReelIcons ?? new PerReelIconParam[0];
        }

        protected override AbstractNode GetIconInternal(int reelIndex, int iconIndex, bool animated)
        {
            var param = _perReelIcons.FirstOrDefault(p => p.IconIndex == iconIndex && p.Reels.Contains(reelIndex));
            if (param == null)
                return base.GetIconInternal(reelIndex, iconIndex, animated);

            var pattern = animated && !string.IsNullOrEmpty(param.IconAnimPattern) ? param.IconAnimPattern : param.IconStaticPattern;
            return _icons?.FindById<AbstractNode>(string.Format(pattern, reelIndex)) ?? base.GetIconInternal(reelIndex, iconIndex, animated);
        }
    }
}
