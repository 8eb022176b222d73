// Stand-in written from its one caller (Game325's DragonLoreActionPlanBuilder): the free-fall plan builder whose double icons
// count twice. No file holds it; it builds the free-fall plans of its base and keeps the double icons.
using System.Collections.Generic;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.Lines;
using BRITEVEX.ReelsEngine;
using BRITEVEX.Machines.Slots.FreeFallSlot.Engine;

namespace BRITEVEX.Machines.Slots.FreeFallSlot
{
    internal class DoubleIconsFreeFallActionPlanBuilder : FreeFallActionPlanBuilder
    {
        protected List<int> DoubleIcons { get; }

        public DoubleIconsFreeFallActionPlanBuilder(FreeFallReelsEngine engine, ILineModel lineModel, IReelsLinesObject lineRenderer, IReelsIconsObject animRenderer, string animationName, string bangAnimName, int fallDelay, IReelAnimationActivator anticipatorActivator, IReelAnimationActivator wildActivator, IReelAnimationActivator featureActivator, List<int> wildIcons, List<int> scatterIcons, IWildEnumerator wildEnumerator, List<int> doubleIcons)
            : base(engine, lineModel, lineRenderer, animRenderer, animationName, bangAnimName, fallDelay, anticipatorActivator, wildActivator, featureActivator, wildIcons, scatterIcons, wildEnumerator)
        {
            DoubleIcons = doubleIcons ?? new List<int>();
        }

        /// <summary>Whether the icon of the draw index counts twice on the win line (a listed double icon does).</summary>
        protected virtual bool IsDoubled(int drawIdx, global::ReelsEngine.BaseGame.ReelNetAPI.Line winLine, IReadOnlyList<List<int>> viewReels) =>
            DoubleIcons.Contains(drawIdx);
    }
}
