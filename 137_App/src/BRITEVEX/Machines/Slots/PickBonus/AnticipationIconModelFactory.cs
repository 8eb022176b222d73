// Written from the program's callers: BRITEVEX.Machines.Slots.PickBonus.AnticipationIconModelFactory is used here but not held by this program.
// Builds the anticipation icon model (BRITEVEX.Machines.Slots.Games.AnticipationIconModel) for the one icon that
// anticipates, over the icon and sound scenes with the default icon names and no animation name of its own.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Games;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.PickBonus
{
    public partial class AnticipationIconModelFactory : IIconModelFactory
    {
        private readonly int _iconIndex;

        public AnticipationIconModelFactory(int iconIndex)
        {
            _iconIndex = iconIndex;
        }

        public IIconModel Create(List<Symbol> symbols, List<LongIcon> longIcons, AbstractNode icons, AbstractNode sounds) =>
            new AnticipationIconModel(_iconIndex, icons, sounds, IconModelFactoryUtils.CreateDefaultIconNameConvention(), string.Empty);
    }
}
