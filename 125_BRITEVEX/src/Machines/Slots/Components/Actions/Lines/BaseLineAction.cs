/*
 * Common base for line actions: holds the reel engine, the line renderer and the spin config that
 * subclasses read while building their sequences, plus a helper that swaps the renderer's drawn
 * lines.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.Lines;
using BRITEVEX.AnimationActions;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions.Lines
{
    public abstract class BaseLineAction : BaseAction
    {
        #region Properties

        protected ReelEngine Engine { get; private set; }

        protected IReelsLinesObject LineRenderer { get; private set; }

        protected ISpinConfig Config { get; private set; }

        #endregion

        #region Constructors and Destructors

        protected BaseLineAction(ReelEngine engine, IReelsLinesObject lineRenderer, ISpinConfig config)
        {
            Engine = engine;
            LineRenderer = lineRenderer;
            Config = config;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns an action that, when run, clears the drawn lines and then appends the given
        /// ones; the enumerable is only walked at that point, so its contents at run time are what
        /// gets drawn.
        /// </summary>
        protected AbstractIntervalAction AddDrawableLines(IEnumerable<ColoringLine> lines)
        {
            return new SequenceInterval(new ClearLinesAction(LineRenderer), new FuncIntervalAction(() =>
            {
                LineRenderer.DrawableLines.AddRange(lines);
            }, true));
        }

        #endregion
    }
}
