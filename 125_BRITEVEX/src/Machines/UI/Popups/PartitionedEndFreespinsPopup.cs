/*
 * Shows the end-of-free-spins win popup, whose root control state machine drives the "show",
 * "hide" and "default" states. The constructor finds the text, share, sound and button nodes and
 * sets up closing: if there is a btn_backToGame button, a click closes the popup; if not, the
 * popup closes by itself once the "show" state's enter action finishes. WithParams writes the
 * formatted total and sends "show", so the formatter must be set before it is called. Closing
 * turns the background sound off and plays "hide" if that state exists. The result is OkClicked
 * only when sharing is enabled and the share box exists and is checked.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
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
using BRITEVEX.Machines.UI.Popups;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using CheckBoxNode = SF.Common.UI.ModelView.CheckBoxNode;

namespace BRITEVEX.Machines.UI.Popups
{
    [MachinesSceneResource("slot/popups/freespins/win/scene.object", SceneVersion.Default)]
    public class PartitionedEndFreespinsPopup : PopupV3<SharingPopupResult>
    {
        protected readonly List<AbstractNode> _totalWinText;
        protected readonly CheckBoxNode _share;
        protected readonly ControlNode _soundBg;

        private readonly ControlNode _controlNode;
        private readonly List<AbstractNode> _spinsText;
        private readonly ButtonNode _backButton;

        /// <summary>
        /// Stays BackToGameClicked unless a close path finds sharing enabled and the box checked.
        /// </summary>
        protected SharingPopupResult _popupResult = SharingPopupResult.BackToGameClicked;

        protected bool _sharingOption = false;
        private BaseState _showState;
        private BaseState _hideState;

        /// <summary>
        /// Null until WithFormatter supplies one, or until GetTotalWinText or WithFormula creates
        /// the default range formatter on first use.
        /// </summary>
        protected IValueFormatter Formatter = null;
        public PartitionedEndFreespinsPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager)
        {
            _totalWinText = _sceneObject.FindAllById<AbstractNode>("txt_totalWin");
            _spinsText = _sceneObject.FindAllById<AbstractNode>("txt_spins");
            _share = _sceneObject.FindById<CheckBoxNode>("share");
            _backButton = _sceneObject.FindById<ButtonNode>("btn_backToGame");
            _soundBg = _sceneObject.FindById<ControlNode>("sound_bg");
            _controlNode = _sceneObject.FindByControl();
            PrepareConditionForClosePopup();
        }

        public PartitionedEndFreespinsPopup WithSpinsWin(int spinsWin)
        {
            // N0 with a comma group separator, so 12500 gives "12,500" in every txt_spins node.
            var winText = spinsWin.ToString("N0", new NumberFormatInfo { NumberGroupSeparator = "," });
            this.SetText(_spinsText, winText);
            return this;
        }

        /// <summary>
        /// Sending "show" here also starts the state whose completion closes the popup when there
        /// is no back button.
        /// </summary>
        public virtual PartitionedEndFreespinsPopup WithParams(double totalWin)
        {
            var totalWinText = this.GetTotalWinText(totalWin);
            this.SetText(_totalWinText, totalWinText);
            this.SetShowState();
            return this;
        }

        /// <summary>
        /// Requires the root control to have a state machine.
        /// </summary>
        protected virtual void SetShowState()
        {
            this._controlNode.StateMachine.SendEvent(new ParamEvent<string>("show"));
        }

        public PartitionedEndFreespinsPopup WithFormatter(IValueFormatter formatter)
        {
            Formatter = formatter;
            return this;
        }

        public virtual PartitionedEndFreespinsPopup WithBgSound(bool turnBgMusic)
        {
            if (turnBgMusic && this._soundBg != null)
            {
                this._soundBg.PostStateMachineEvent("play");
            }

            return this;
        }

        protected void BgSoundOff()
        {
            this._soundBg?.PostStateMachineEvent("off");
        }

        /// <summary>
        /// Creates the default RangeFormatContainer when none was set and keeps it, so later calls
        /// reuse it.
        /// </summary>
        protected virtual string GetTotalWinText(double totalWin)
        {
            if (Formatter == null)
            {
                Formatter = new RangeFormatContainer(RangeFormatterInfoPresets.DoubleCommaSeparatedRangeFormatContainer.ToArray());
            }

            return Formatter.Format(totalWin);
        }

        public PartitionedEndFreespinsPopup WithSharing(bool sharingOption)
        {
            _sharingOption = sharingOption;
            return this;
        }
        /// <summary>
        /// For amounts 500 and 1500 with multiplier 3, the text is the formatted 500, then " x 3 =
        /// ", then the formatted 1500, with both amounts run through the same Formatter. The
        /// txt_formulaText nodes are looked up on each call.
        /// </summary>
        public PartitionedEndFreespinsPopup WithFormula(double freeSpinsAmount, int multiplier, double totalFreeSpinsAmount)
        {
            if (Formatter == null)
            {
                Formatter = new RangeFormatContainer(RangeFormatterInfoPresets.DoubleCommaSeparatedRangeFormatContainer.ToArray());
            }

            var formula = string.Format(
                 "{0} x {1} = {2}",
                 Formatter.Format(freeSpinsAmount),
                 multiplier,
                 Formatter.Format(totalFreeSpinsAmount));

            var playText = _sceneObject.FindAllById<AbstractNode>("txt_formulaText");
            this.SetText(playText, formula);
            return this;
        }

        public PartitionedEndFreespinsPopup WithFormulaText(string formulaText)
        {
            var playText = _sceneObject.FindAllById<BitmapTextNode>("txt_formulaText");
            playText.ChangeText(formulaText);
            return this;
        }

        public PartitionedEndFreespinsPopup WithSharingState(bool sharingChecked)
        {
            if (this._share != null)
            {
                this._share.Checked = sharingChecked;
            }

            return this;
        }

        /// <summary>
        /// When a "hide" state was found at construction, closing waits for its enter action.
        /// Otherwise the control is sent "default" and the popup closes at once.
        /// </summary>
        protected virtual void OnDone()
        {
            this.BgSoundOff();

            if (this._hideState != null)
            {
                this._hideState.EnterAction.Done += this.OnPlayCloseAnimationDone;
                this._controlNode.StateMachine.SendEvent(new ParamEvent<string>("hide"));
            }
            else
            {
                this._controlNode.StateMachine.SendEvent(new ParamEvent<string>("default"));
                DoClose(this._popupResult);
            }
        }

        private void OnPlayCloseAnimationDone()
        {
            // The handler is removed first so that a later entry into the hide state does not
            // close the popup again.
            this._hideState.EnterAction.Done -= this.OnPlayCloseAnimationDone;
            this.DoClose(this._popupResult);
        }
        protected void SetText(List<AbstractNode> textFields, string text)
        {
            foreach (var textField in textFields)
            {
                textField.ChangeText(text);
            }
        }


        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                ContentManager.UnloadHierarchy();
            }
        }
        /// <summary>
        /// Reads _controlNode.StateMachine directly, so the root control must have a state machine.
        /// The "show" state is subscribed only when there is no back button, so either the
        /// automatic close or the button close is wired, never both.
        /// </summary>
        private void PrepareConditionForClosePopup()
        {
            this._hideState = this._controlNode.StateMachine.FindStateById<BaseState>("hide");

            if (this._backButton != null)
            {
                this._backButton.Clicked += OnBackButtonClicked;
            }
            else
            {
                this._showState = this._controlNode.StateMachine.FindStateById<BaseState>("show");

                if (this._showState != null)
                {
                    this._showState.EnterAction.Done += this.ClosePopupByState;
                }
            }
        }

        private void ClosePopupByState()
        {
            // A one-shot handler: it unsubscribes itself before choosing the result from the
            // sharing flag and the checkbox.
            this._showState.EnterAction.Done -= this.ClosePopupByState;
            this._popupResult = this._sharingOption && this._share != null && this._share.Checked ? SharingPopupResult.OkClicked : SharingPopupResult.BackToGameClicked;
            this.OnDone();
        }

        /// <summary>
        /// Unsubscribes so that a second click cannot run OnDone and DoClose again.
        /// </summary>
        private void OnBackButtonClicked()
        {
            this._popupResult = SharingPopupResult.BackToGameClicked;

            if (this._share != null)
            {
                this._popupResult = this._share.Checked && this._sharingOption ? SharingPopupResult.OkClicked : SharingPopupResult.BackToGameClicked;
            }

            this._backButton.Clicked -= OnBackButtonClicked;
            this.OnDone();
        }
    }
}
