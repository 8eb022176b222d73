/*
 * Free-fall regular-spin line action whose only change to its base is GetOneTimeActions; the
 * constructor forwards every argument unchanged.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;
using BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.Actions;
using BRITEVEX.ReelsEngine;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Game352.Slot.Actions.LineActions
{
    internal class PearlIslandFreeFallRegularSpinLineAction : FreeFallRegularSpinLineAction
    {
        #region Constructors

        public PearlIslandFreeFallRegularSpinLineAction(
            ReelEngine engine,
            List<List<int>> viewReels,
            IEnumerable<Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            List<int> wildIcons,
            SoundPlayerNode sound)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIcons, sound)
        {
        }

        #endregion

        #region Base methods

        /// <summary>
        /// Returns the all-lines blink action as given, with no extra steps wrapped around it,
        /// whatever the base implementation would build.
        /// </summary>
        protected override AbstractIntervalAction GetOneTimeActions(AbstractIntervalAction allLineBlinkAction)
        {
            return allLineBlinkAction;
        }

        #endregion


    }
}
