// Written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys.PerReelIconModelFactory is used here but not held by this program.
// The icon model factory of machines that draw some icons with a graphic per reel: the default icon model, where an icon
// of the parameters on one of their reels is the node its pattern names for that reel (the static pattern when no
// animated one is given).
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.IconModels;
using BRITEVEX.Machines.Slots.PickBonus;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys
{
    public class PerReelIconModelFactory : IIconModelFactory
    {
        private const int MaxIconsCount = 33;
        private readonly PerReelIconParam[] _iconsParams;

        public PerReelIconModelFactory(params PerReelIconParam[] iconsParams)
        {
            _iconsParams = iconsParams ?? new PerReelIconParam[0];
        }

        public IIconModel Create(List<Symbol> symbols, List<LongIcon> longIcons, AbstractNode icons, AbstractNode sounds) =>
            new PerReelIconModel(icons, sounds, IconModelFactoryUtils.CreateDefaultIconNameConvention(), MaxIconsCount, _iconsParams);

        private class PerReelIconModel : DefaultIconModel
        {
            private readonly AbstractNode _icons;
            private readonly PerReelIconParam[] _iconsParams;

            public PerReelIconModel(AbstractNode icons, AbstractNode sounds, IIconNameConvention nameConvention, int maxIconsCount, PerReelIconParam[] iconsParams)
                : base(icons, sounds, nameConvention, maxIconsCount)
            {
                _icons = icons;
                _iconsParams = iconsParams;
            }

            protected override AbstractNode GetIconInternal(int reelIndex, int iconIndex, bool animated)
            {
                var param = _iconsParams.FirstOrDefault(p => p.IconIndex == iconIndex && p.Reels.Contains(reelIndex));
                if (param == null)
                    return base.GetIconInternal(reelIndex, iconIndex, animated);

                var pattern = animated && !string.IsNullOrEmpty(param.IconAnimPattern) ? param.IconAnimPattern : param.IconStaticPattern;
                return _icons?.FindById<AbstractNode>(string.Format(pattern, reelIndex)) ?? base.GetIconInternal(reelIndex, iconIndex, animated);
            }
        }
    }
}
