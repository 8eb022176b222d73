/*
 * Builds, once at construction, an interval action that clears the line renderer, draws the given
 * coloring lines and blinks their alpha for the configured duration and iteration count, leaving
 * them drawn afterwards; with no lines it is an empty action. Build hands back that prebuilt
 * action, and subclasses change the sequence by overriding Create.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions.Lines
{
    internal class AllLinesBlinkAction : BaseLineAction
    {
        #region Public Properties

        public IEnumerable<global::ReelsEngine.Lines.ColoringLine> Lines { get; private set; }

        #endregion

        #region Constructors and Destructors

        public AllLinesBlinkAction(ReelEngine engine,
                                   IEnumerable<global::ReelsEngine.Lines.ColoringLine> lines,
                                   IReelsLinesObject lineRenderer,
                                   ISpinConfig config) : base(engine, lineRenderer, config)
        {
            Lines = lines;
            // Create is virtual and runs here, so an override executes before any derived
            // constructor body and may only rely on Lines and the base-class properties, which are
            // already set at this point.
            _action = Create();
        }

        #endregion

        #region Fields

        private AbstractIntervalAction _action;

        #endregion

        #region Methods

        protected override AbstractIntervalAction Build()
        {
            return _action;
        }

        protected virtual AbstractIntervalAction Create()
        {
            // The emptiness test is made at construction time against whatever the enumerable
            // holds then.
            if (!Lines.Any())
            {
                return new EmptyIntervalAction();
            }

            return new SequenceInterval(new ClearLinesAction(LineRenderer),
                                        AddDrawableLines(Lines),
                                        new LineBlinkAction(LineRenderer,
                                                            Config.BlinkDuration,
                                                            Config.BlinkIterations));
        }

        #endregion
    }
}
