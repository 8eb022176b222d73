/*
 * Builds spin action plans the way the regular wild builder does and passes every constructor
 * argument through unchanged. The only difference is that icon 1 is also registered as a bonus
 * icon.
 */
using System.Collections.Generic;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.Lines;
using SF.Common.Utils.Extensions;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.ReelsEngine;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Games.Game265.Slot
{
    internal class LovePandaActionPlanBuilder : RegularWildActionPlanBuilder
    {
        public LovePandaActionPlanBuilder(ReelEngine engine, ISlotEventDispatcher slotEventDispatcher, ILineModel lineModel, IReelsLinesObject lineRenderer, string animationName, IReelAnimationActivator anticipatorActivator, IReelAnimationActivator wildActivator, IReelAnimationActivator featureActivator, List<int> wildIcons, List<int> scatterIcons, IWildEnumerator wildEnumerator)
            : base(engine, slotEventDispatcher, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator, wildIcons, scatterIcons, wildEnumerator)
        {
            // The icon is added after the base constructor has run, so it joins whatever bonus
            // icons the base set up. The value matches LovePandaConstants.ScatterIconIndex.
            _bonusIcons.Add(1);
        }
    }
}
