/*
 * Popup announcing free spins or a bonus win, built from a scene that holds one themed container
 * per minigame. The constructor gathers every text node for total win, multiplier, formula and
 * spin count. The With* setters write formatted text into all nodes of a kind and return the popup
 * for chaining. WithParams picks the theme, wires its start button to HidePopup and posts the show
 * events. HidePopup plays the matching hide state when there is one, and OnDone closes the popup
 * with Unit.Nothing.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Animations;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Machines.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using static Monosyne.Ext.TypeExtensions;

namespace BRITEVEX.Machines.Slots.Games.Game289.Slot
{
    [MachinesSceneResource("slot/popups/start_freespins/scene.object", SceneVersion.V3)]
    public class EnchantedOzStartFreeSpinPopup : PopupV3<Monosyne.Unit>
    {
        /// <summary>
        /// FindAllById returns every node with that id, across all themes, so a setter writes the
        /// same text into each theme's copy.
        /// </summary>
        private readonly List<BitmapTextNode> _totalWinTexts;
        private readonly List<BitmapTextNode> _multiplierTexts;
        private readonly List<BitmapTextNode> _formulaTexts;
        private readonly List<BitmapTextNode> _freespinTexts;

        private ContainerNode _currentPopupTheme;
        private bool _isAdditional;
        private ButtonNode _startButton;
        public EnchantedOzStartFreeSpinPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager)
        {
            _totalWinTexts = _sceneObject.FindAllById<BitmapTextNode>("total_win_text");
            _multiplierTexts = _sceneObject.FindAllById<BitmapTextNode>("multiplier_text");
            _formulaTexts = _sceneObject.FindAllById<BitmapTextNode>("formula_text");
            _freespinTexts = _sceneObject.FindAllById<BitmapTextNode>("freespin_text");
            if (_startButton != null)
            {
                _startButton.Clicked += HidePopup;
            }
        }

        public EnchantedOzStartFreeSpinPopup WithParams(int minigameId, bool isAdditional)
        {
            _isAdditional = isAdditional;
            string minigameName;
            // "more" marks an additional award and "start_show" a first one. The emerald theme
            // below clears the key so no show event is posted to it.
            var eventKey = _isAdditional ? "more" : "start_show";
            switch (minigameId)
            {
                case 1:
                {
                    minigameName = "witch";
                    break;
                }
                case 2:
                {
                    minigameName = "emerald";
                    eventKey = string.Empty;
                    break;
                }
                case 3:
                {
                    minigameName = "wizard";
                    break;
                }
                case 13:
                {
                    minigameName = "wizard";
                    break;
                }
                default:
                    // Any id other than 1, 2, 3 or 13 throws here, before the theme is looked up,
                    // so callers must pass one of those ids.
                    throw new ArgumentOutOfRangeException("Minigame ID is invalid.");
            }
            _currentPopupTheme = _sceneObject.FindById<ContainerNode>(minigameName);
            // The first button found in the chosen theme becomes the start button, and a theme
            // without a button has nothing wired to HidePopup.
            _startButton = _currentPopupTheme.FindByType<ButtonNode>().FirstOrDefault();
            if (_startButton != null)
            {
                _startButton.Clicked += HidePopup;
            }
            ((ControlNode)_sceneObject).PostStateMachineEvent(minigameName);
            // The root scene's state machine gets the theme name, and the theme's own state
            // machine gets the show event.
            if (eventKey != string.Empty)
            {
                ((ControlNode)_currentPopupTheme).PostStateMachineEvent(eventKey);
            }
            // An additional award closes itself when the "more" state's enter action finishes, so
            // it does not wait for a click.
            if (_isAdditional && eventKey != string.Empty)
            {
                ((ControlNode)_currentPopupTheme).StateMachine.FindStateById<Monosyne.Fsm.BaseState>(eventKey).EnterAction.Done += OnDone;
            }

            return this;
        }
        public EnchantedOzStartFreeSpinPopup WithFreespinCount(int count)
        {
            SetMultipleTextboxesText(_freespinTexts, "{0}", count);
            return this;
        }
        public EnchantedOzStartFreeSpinPopup WithMultiplier(int multiplier)
        {
            SetMultipleTextboxesText(_multiplierTexts, "X{0}", multiplier);
            return this;
        }
        public EnchantedOzStartFreeSpinPopup WithTotalWin(double totalWin)
        {
            SetMultipleTextboxesText(_totalWinTexts, "{0}", totalWin.ToCommaSeparatedStringWithFractional());
            return this;
        }

        public EnchantedOzStartFreeSpinPopup WithFormula(string formula)
        {
            SetMultipleTextboxesText(_formulaTexts, "{0}", formula);
            return this;
        }

        private void HidePopup()
        {
            // A theme that is not a ControlNode, or has no state machine, closes at once without a
            // hide animation.
            if ((_currentPopupTheme as ControlNode)?.StateMachine == null)
            {
                OnDone();
                return;
            }
            // The state is looked up on the first ControlNode under the theme, as "more_hide" or
            // "start_hide". When it is missing, the popup closes at once. Otherwise it closes when
            // that state's enter action is done.
            var state = _currentPopupTheme.FindByType<ControlNode>().First().StateMachine.FindStateById<Monosyne.Fsm.BaseState>($"{(_isAdditional ? "more" : "start")}_hide");
            if (state == null)
            {
                OnDone();
                return;
            }
            state.EnterAction.Done += OnDone;

            ((ControlNode)_currentPopupTheme).PostStateMachineEvent($"{(_isAdditional ? "more" : "start")}_hide");
        }

        private void SetMultipleTextboxesText(IEnumerable<BitmapTextNode> texts, string format, object value)
        {
            foreach (var text in texts)
            {
                // Each node gets string.Format(format, value). For example, WithMultiplier(3)
                // writes "X3" into every multiplier node, and an empty list writes nothing.
                text.TextLineRenderer.Text = string.Format(format, value);
            }
        }

        private void OnDone()
        {
            DoClose(Monosyne.Unit.Nothing);
        }
    }
}
