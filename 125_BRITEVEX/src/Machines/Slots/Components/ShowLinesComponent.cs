/*
 * Redraws the payline overlay whenever the bet's line count changes, listening to
 * BetManager.LinesChanged between start and stop. The three virtual hooks let subclasses choose
 * the target list, the line source and how many lines to show.
 */
using Monosyne.Fsm;
using Monosyne.Actions.Interval;
using System.Collections.Generic;
using SF.Common.Controllers.Infra;
using ReelsEngine;
using ReelsEngine.Lines;
using BRITEVEX.Machines.Slots.Components.Balance;

namespace BRITEVEX.Machines.Slots.Components
{
    public class ShowLinesComponent : SlotComponentBase
    {
        private readonly BetManager _betManager;
        
        public ShowLinesComponent(BetManager betManager)
        {
            _betManager = betManager;
        }

        protected override void OnStart()
        {
            _betManager.LinesChanged += ShowLines;
        }

        protected override void OnStop()
        {
            _betManager.LinesChanged -= ShowLines;
        }

        private void ShowLines(int lines, bool silent)
        {
            if (silent)
            {
                return;
            }

            // Any action still running on the regular-spin-to-idle or bonus-to-idle transition is
            // ended before the drawable lines are rebuilt. End is skipped when a transition has no
            // action.
            AbstractIntervalAction action = ((AbstractTransition) StateMachine.RegularSpinToIdle).Action;
            action?.End();

            action = ((AbstractTransition) StateMachine.BonusToIdle).Action;
            action?.End();

            GetDrawableLines().Clear();
            int lineCount = PrepareLineCount(lines);
            
            for (int i = 0; i < lineCount; i++)
            {
                GetDrawableLines().Add(GetLineModel().GetLine(i));
            }
        }

        protected virtual List<ColoringLine> GetDrawableLines()
        {
            return GameEnvironment.LineRenderObject.DrawableLines;
        }

        protected virtual ILineModel GetLineModel()
        {
            return GameEnvironment.LineModel;
        }
        
        protected virtual int PrepareLineCount(int lines)
        {
            return lines;
        }
    }
}
