/*
 * Base for actions that present a spin's winning lines: it copies the win lines, keeps the line
 * model and win sound, and maps win lines to the coloring lines the renderer draws.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;

namespace BRITEVEX.Machines.Slots.Components.Actions.Lines
{
    /// <summary>
    /// BaseWinLineAction
    /// </summary>
    public abstract class BaseWinLineAction : BaseLineAction
    {
        #region Properties

        public Line[] WinLines;

        public ILineModel LineModel;

        public SoundPlayerNode WinSound { get; private set; }

        #endregion

        #region Constructors and Destructors

        protected BaseWinLineAction(ReelEngine engine,
                                    IEnumerable<Line> winLines,
                                    ILineModel lineModel,
                                    BRITEVEX.ReelsEngine.IReelsLinesObject lineRenderer,
                                    global::ReelsEngine.BaseGame.Config.ISpinConfig config,
                                    SoundPlayerNode winSound) : base(engine, lineRenderer, config)
        {
            WinSound = winSound;
            // ToArray copies the sequence, so later changes to the caller's collection do not
            // affect WinLines; a null argument throws.
            WinLines = winLines.ToArray();
            LineModel = lineModel;
        }

        #endregion

        #region Methods

        protected virtual IEnumerable<ColoringLine> GetColoringLines()
        {
            List<ColoringLine> coloringLines = new List<ColoringLine>();
            foreach (var line in WinLines)
            {
                // LineIndex is one-based against the line model: LineIndex 3 fetches GetLine(2).
                // Entries with LineIndex 0 are skipped and contribute no coloring line, so the
                // result can be empty even when WinLines is not.
                if (line.LineIndex != 0) coloringLines.Add(LineModel.GetLine(line.LineIndex - 1));
            }
            return coloringLines;
        }
        #endregion
    }
}
