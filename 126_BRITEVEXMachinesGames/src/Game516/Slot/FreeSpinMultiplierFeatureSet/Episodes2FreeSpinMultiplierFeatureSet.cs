/*
 * Keeps the base multiplier feature set as it is and passes both mode lists straight to its
 * constructor. It changes one thing: the action source is swapped for
 * Episodes2FreeSpinMultiplierActionSource.
 */
using System.Collections.Generic;
using Autofac;
using BRITEVEX.AutofacExtensions.Factories.Autofac;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;

namespace BRITEVEX.Machines.Games.Game516.Slot.FreeSpinMultiplierFeatureSet
{
    public class Episodes2FreeSpinMultiplierFeatureSet : BRITEVEX.Machines.Games.Game457.Slot.FreeSpinMultiplayer.RobinHoodFreeSpinMultiplayerFeatureSet
    {
        public Episodes2FreeSpinMultiplierFeatureSet(List<int> staticMultiplayerMode, List<int> dynamicMultiplayerMode)
            : base(staticMultiplayerMode, dynamicMultiplayerMode)
        {
        }

        /// <summary>
        /// The base asks for an action source here, and each call returns a new instance.
        /// </summary>
        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new Episodes2FreeSpinMultiplierActionSource();
        }
    }
}
