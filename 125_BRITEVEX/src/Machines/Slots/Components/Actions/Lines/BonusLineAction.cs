/*
 * Win presentation when bonus symbols are involved: plays the win sound, dispatches a vibration
 * event, blinks all winning paylines, stops the sound and then hands over to a per-line blink that
 * also highlights the bonus icons. CreateAnimationItem collects those icons by scanning every cell
 * of every win line against the visible grid.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;
using BRITEVEX.AnimationActions;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Components.Actions.Lines
{
    /// <summary>
    /// BonusLineAction
    /// </summary>
    public class BonusLineAction : BaseAnimWinLineAction
    {
        #region Properties

        /// <summary>
        /// Symbol ids treated as bonus icons when scanning win-line cells.
        /// </summary>
        private readonly List<int> _bonusIcons;
        private readonly ISlotEventDispatcher _slotEventDispatcher;
        #endregion

        #region Constructors and Destructors

        public BonusLineAction(ReelEngine engine,
                                  ISlotEventDispatcher slotEventDispatcher,
                                  List<List<int>> viewReels,
                                  IEnumerable<Line> winLines,
                                  ILineModel lineModel,
                                  BRITEVEX.ReelsEngine.IReelsLinesObject lineRenderer,
                                  ISpinConfig config,
                                  string animation,
                                  SoundPlayerNode winSound,
            List<int> bonusIcons) : base(engine, winLines, viewReels, lineModel, lineRenderer, config, winSound, animation)
        {
            _bonusIcons = bonusIcons;
            _slotEventDispatcher = slotEventDispatcher;
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method creates a new action to be executed.
        /// </summary>
        /// <returns>
        /// Action to be executed.
        /// </returns>
        protected override AbstractIntervalAction Build()
        {
            // SeriesAction runs the steps in list order; the sound stops once the all-lines blink
            // is done, before the single-line stage begins.
            return new SeriesAction(
                                    new List<AbstractIntervalAction>() {
                                    new Sounds.PlaySoundAction(WinSound),
                                                new DispatchEventAction(_slotEventDispatcher, new Games.Common.Vibration.VibrationActionEvent(5),true),
                                    AllLinesBlinkAction(),
                                    new Sounds.StopSoundAction(WinSound),   
                                    new SingleLineSoundBlinkAction(Engine, WinLines, LineModel, LineRenderer, Config, Animation, CreateAnimationItem())
                                    });
        }



        /// <summary>
        /// Virtual hook for the all-lines stage; it uses the coloring lines of win lines with a
        /// nonzero LineIndex.
        /// </summary>
        protected virtual AbstractIntervalAction AllLinesBlinkAction()
        {
            return new AllLinesBlinkAction(Engine, GetColoringLines(), LineRenderer, Config);
        }

        protected AnimationLinesDataItem CreateAnimationItem()
        {
            AnimationLinesDataItem animationItem = new AnimationLinesDataItem();

            // Distinct removes cells shared by several win lines, so each bonus cell is
            // highlighted once.
            foreach (var index in WinLines.SelectMany(p => p.IconsIndexes).Distinct())
            {
                var reelId = index % Engine.ReelConfig.ReelCount;
                var rowId = index / Engine.ReelConfig.ReelCount;
                // Cell to reel and row as in ToDrawableId: with 5 reels index 12 is reel 2, row 2,
                // and the symbol id there is checked against the bonus list.
                var iconId = ViewReels[reelId][rowId];
                if (_bonusIcons.Contains(iconId))
                {
                    // Each matching cell gets a yellow coloring line from the line model's bound
                    // line for that cell, plus an IconIndex carrying its reel, row and symbol id.
                    animationItem.LinesBatch.Add(new ColoringLine(Monosyne.Color.Yellow, LineModel.GetSymbolBoundLine(index).Line));
                    animationItem.IconsBatch.Add(new IconIndex(reelId, rowId, iconId, true));
                }

            }
            // Empty when no win-line cell holds a bonus icon.
            return animationItem;
        }
        #endregion
    }
}
