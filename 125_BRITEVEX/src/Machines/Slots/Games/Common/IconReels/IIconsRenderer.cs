/*
 * Takes a list of icons with a comparer for their order, then renders them given a game, game time
 * and render context, returning a bool.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Graphics;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.IconReels
{
    public interface IIconsRenderer
    {
        void UseIcons(List<IconsInfo> drawableIcons, IComparer<IconsInfo> comparer);
        bool RenderIcons(Game game, GameTime time, RenderContext renderSupport);
    }
}
