/*
 * Line-clearing step used at the start and end of blink sequences; the clearing happens when the
 * action runs, not when it is built.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Utils;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions.Lines
{
    public class ClearLinesAction : BaseAction
    {
        private readonly IReelsLinesObject _lineRenderer;

        public ClearLinesAction(IReelsLinesObject lineRenderer)
        {
            _lineRenderer = lineRenderer;
        }

        protected override AbstractIntervalAction Build()
        {
            return new FuncIntervalAction(() =>
            {
                LineRenderUtils.ClearDrawableLines(_lineRenderer);
            }, true);
        }
    }
}
