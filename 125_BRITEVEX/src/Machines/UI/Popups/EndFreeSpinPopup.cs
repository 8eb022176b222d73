/*
 * Shows the end-of-free-spins popup from the freespins scene and closes with no result value. The
 * constructor collects every text node for the total win, the spin counts and the formula, and
 * subscribes each back_to_game button. Callers then chain With* methods, which fill in the text
 * and pick the win or lose page before the popup is shown. A back click closes at once or, with
 * hide behaviour on, first plays the root control's "hide" state and closes when its enter action
 * ends.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ContentSystem;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.UI.SwapVersion;
using BRITEVEX.Machines.UI.Popups;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.TextValueFormatter.Model;

namespace BRITEVEX.Machines.UI.Popups
{
    [MachinesSceneResource("slot/popups/freespins/scene.object", SceneVersion.Default)]
    public class EndFreeSpinPopup : PopupV3<Unit>
    {
        private const string HideStateName = "hide";

        private readonly List<BitmapTextNode> _totalWinText;
        private readonly List<BitmapTextNode> _spinsWinText;
        private readonly List<BitmapTextNode> _spinsLoseText;
        private readonly BitmapTextNode _formulaText;

        /// <summary>
        /// Defaults to FormatTotalWinValue. WithTextFormatter must be called before WithTotalWin
        /// for a custom formatter to take effect.
        /// </summary>
        private Func<double, string> _textformatter;
        private bool _withHideBehaviour;

        public EndFreeSpinPopup(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            _totalWinText = _sceneObject.FindAllById<BitmapTextNode>("total_win_text");
            var backButtons = _sceneObject.FindAllById<ButtonNode>("back_to_game");
            _spinsWinText = _sceneObject.FindAllById<BitmapTextNode>("spins_win_text");
            _spinsLoseText = _sceneObject.FindAllById<BitmapTextNode>("spins_lose_text");
            _formulaText = _sceneObject.BfSearch<BitmapTextNode>("formula_text");

            foreach (var item in backButtons)
            {
                item.Clicked += OnBackButton_OnClicked;
            }

            _textformatter = FormatTotalWinValue;
        }

        /// <summary>
        /// The same formatted text goes to every total_win_text node. Totals below 0.01 select the
        /// "lose" page, so 0.005 shows lose and 0.01 shows win.
        /// </summary>
        public virtual EndFreeSpinPopup WithTotalWin(double totalWin)
        {
            var totalWinStr = _textformatter.Invoke(totalWin);

            foreach (var textNode in _totalWinText)
            {
                textNode.TextLineRenderer.Text = totalWinStr;
            }

            SetPage(totalWin < 0.01 ? "lose" : "win");

            return this;
        }

        public EndFreeSpinPopup WithHideBehaviour(bool withHideBehaviour = false)
        {

            _withHideBehaviour = withHideBehaviour;
            return this;
        }

        /// <summary>
        /// Does nothing when there is no "pages" control or it has no state machine; otherwise it
        /// posts the page name as an event.
        /// </summary>
        public virtual void SetPage(string page)
        {
            var pages = _sceneObject.BfSearch<ControlNode>("pages");
            if (pages != null && pages.StateMachine != null)
            {
                pages.PostStateMachineEvent(page);
            }
        }

        public EndFreeSpinPopup WithSpinsWin(int spinsWin)
        {
            // N0 with a comma group separator gives no decimals, so 12500 becomes "12,500". The
            // same text is written to both the win and the lose spin labels, so either page shows
            // it.
            var winText = spinsWin.ToString("N0", new NumberFormatInfo { NumberGroupSeparator = "," });
            foreach (var textNode in _spinsWinText)
            {
                textNode.TextLineRenderer.Text = winText;
            }

            foreach (var textNode in _spinsLoseText)
            {
                textNode.TextLineRenderer.Text = winText;
            }

            return this;
        }

        /// <summary>
        /// Builds "win x multiplier = total". For example, 1500, 2 and 3000 put the two amounts in
        /// comma-separated fractional form on either side of "x 2 =".
        /// </summary>
        public virtual EndFreeSpinPopup WithFormula(double win, int multiplier, double totalWin)
        {
            SetFormulaText(String.Format("{0} x {1} = {2}", win.ToCommaSeparatedStringWithFractional(), multiplier, totalWin.ToCommaSeparatedStringWithFractional()));
            return this;
        }

        public EndFreeSpinPopup WithTextFormatter(Func<double, string> textformatter)
        {
            _textformatter = textformatter;
            return this;
        }



        public void SetFormulaText(String text)
        {
            if (_formulaText == null)
                return;

            _formulaText.TextLineRenderer.Text = text;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                // The content hierarchy is unloaded only on explicit disposal, after the base has
                // been disposed.
                ContentManager.UnloadHierarchy();
            }
        }

        /// <summary>
        /// Closes immediately when hide behaviour is off, the root control has no state machine, or
        /// it has no "hide" state. Otherwise closing waits for the hide state's enter action to
        /// report Done.
        /// </summary>
        private void OnBackButton_OnClicked()
        {

            if (!_withHideBehaviour)
            {
                DoClose(Unit.Nothing);
            }
            else
            {
                var rootControl = _sceneObject.FindByControl();
                if (rootControl.StateMachine == null)
                {
                    DoClose(Unit.Nothing);
                }
                else
                {
                    var state = rootControl.StateMachine.FindStateById<BaseState>(HideStateName);
                    if (state != null)
                    {
                        state.EnterAction.Done += HideAction_OnDone;
                        rootControl.StateMachine.SendEvent(new ParamEvent<string>(HideStateName));
                    }
                    else
                        DoClose(Unit.Nothing);
                }
            }
        }

        private void HideAction_OnDone()
        {
            DoClose(Unit.Nothing);
        }

        private static String FormatTotalWinValue(double totalWin)
        {
            return totalWin.ToCommaSeparatedStringWithFractional();
        }

    }
}
