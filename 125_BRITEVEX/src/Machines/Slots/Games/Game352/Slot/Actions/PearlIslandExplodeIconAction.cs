/*
 * Extends the free-fall icon explosion. Once the base explosion has played, the hidden entity's
 * DrawableIndex component is set to 10. The base class always gets the animation name "anim1".
 */
namespace BRITEVEX.Machines.Slots.Games.Game352.Slot.Actions
{
    #region using directives

    using System.Collections.Generic;
    using Machines.Slots.Components.Actions.FreeFall;
    using Machines.Slots.FreeFallSlot.Engine;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Entities;
    using Monosyne.Utils;
    using global::ReelsEngine.Components;

    #endregion

    public class PearlIslandExplodeIconAction : ExplodeIconAction
    {
        internal PearlIslandExplodeIconAction(FreeFallReelsEngine engine, List<List<int>> viewReels,
            SetArray<int>[] reels, int reel, int lineIdx) : base(engine, viewReels, reels, reel, lineIdx, "anim1")
        {
        }

        protected override AbstractIntervalAction BuildExplodeAction(int line, Entity hidenEntity, float durationAnim)
        {
            // The explode action comes first in the series, so the component value changes only
            // after the base explosion ends.
            return new SeriesAction(
                    base.BuildExplodeAction(line, hidenEntity, durationAnim),
                    new FuncIntervalAction(() =>
                    {
                        // The component index is looked up by name when this step runs and is then
                        // used to write the value onto the hidden entity.
                        var index = ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
                        hidenEntity.Set(index, 10);
                    }));
        }
    }
}
