/*
 * Builds an IIconModel from symbol and long-icon lists plus the icons and sounds scene nodes.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys
{
    public interface IIconModelFactory
    {
        IIconModel Create(List<Symbol> symbols,
            List<LongIcon> longIcons,
            AbstractNode icons,
            AbstractNode sounds);
    }
}
