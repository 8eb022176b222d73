/*
 * Base for win-line actions that also animate individual reel icons. It stores an animation name
 * and the visible symbol grid, builds deferred actions that start or stop that animation on the
 * entity currently stopped at a reel and row, and converts a flat cell index into the symbol id
 * shown there.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions.Lines
{
    public abstract class BaseAnimWinLineAction : BaseWinLineAction
    {
        #region Properties

        protected string Animation { get; private set; }

        /// <summary>
        /// Indexed as ViewReels[reel][row].
        /// </summary>
        protected List<List<int>> ViewReels { get; private set; }

        #endregion

        #region Constructors and Destructors

        protected BaseAnimWinLineAction(ReelEngine engine,
                                        IEnumerable<Line> winLines,
                                        List<List<int>> viewReels,
                                        ILineModel lineModel,
                                        IReelsLinesObject lineRenderer,
                                        global::ReelsEngine.BaseGame.Config.ISpinConfig config,
                                        SoundPlayerNode winSound,
                                        string animation) : base(engine, winLines, lineModel, lineRenderer, config, winSound)
        {
            Animation = animation;
            ViewReels = viewReels;
        }

        /// <summary>
        /// Passes null for the grid and the win sound, so subclasses built through this constructor
        /// cannot use ToDrawableId or WinSound.
        /// </summary>
        protected BaseAnimWinLineAction(ReelEngine engine,
                                        IEnumerable<Line> winLines,
                                        ILineModel lineModel,
                                        IReelsLinesObject lineRenderer,
                                        global::ReelsEngine.BaseGame.Config.ISpinConfig config,
                                        string animation) : this(engine, winLines, null, lineModel, lineRenderer, config, null, animation)
        {
        }

        #endregion

        #region Methods

        protected AbstractIntervalAction StartAnimationOnIcon(int reelIndex, int lineIndex)
        {
            return new FuncIntervalAction(() =>
            {
                // The entity is fetched when the action runs, not when it is built, so it is
                // whatever stands stopped at that cell at that moment.
                Entity entity = Engine.GetStopedEntity(reelIndex, lineIndex);


                Engine.StartAnimation(entity, Animation);
            }, true);
        }

        protected AbstractIntervalAction StopAnimationOnIcon(int reelIndex, int lineIndex)
        {
            return new FuncIntervalAction(() =>
            {
                Entity entity = Engine.GetStopedEntity(reelIndex, lineIndex);
                Engine.StopAnimation(entity, Animation);
            }, true);
        }

        protected int ToDrawableId(int index)
        {
            // Flat indexes run across reels first: reel = index % ReelCount, row = index /
            // ReelCount. Example with 5 reels: index 7 gives reel 2, row 1, so ViewReels[2][1].
            return ViewReels[index % Engine.ReelConfig.ReelCount][index / Engine.ReelConfig.ReelCount];
        }

        #endregion
    }
}
