/*
 * Popup shown at the end of free spins, bound to its scene resource, that reports whether the
 * player chose to share. WithParams writes the spin count and total win into every matching text
 * node and selects a lose, win or win-and-share page. Every back_to_game button closes the popup,
 * returning Share only when sharing was allowed and the checkbox is ticked.
 */
using System.Collections.Generic;
using System.Globalization;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Machines.UI;
using CheckBoxNode = SF.Common.UI.ModelView.CheckBoxNode;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents
{
    [MachinesSceneResource("slot/popups/freespins/scene.object", SceneVersion.V3)]
    public class ShareEndFreespinPopup : PopupV3<SharingPopupResult>
    {
        /// <summary>
        /// These are lists because the scene can hold several nodes with the same id, and each one
        /// receives the same text.
        /// </summary>
        private readonly List<BitmapTextNode> _totalWinText;
        private readonly List<BitmapTextNode> _spinsWinText;
        private readonly List<BitmapTextNode> _spinsLoseText;
        private readonly CheckBoxNode _shareCheckBox;

        private bool _canShare;
        protected string WinAmountTemplate = "{0}";

        public ShareEndFreespinPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager)
        {
            _totalWinText = rootSceneObject.FindAllById<BitmapTextNode>("total_win_text");
            _spinsWinText = rootSceneObject.FindAllById<BitmapTextNode>("spins_win_text");
            _spinsLoseText = rootSceneObject.FindAllById<BitmapTextNode>("spins_lose_text");

            _shareCheckBox = rootSceneObject.FindById<CheckBoxNode>("share");

            foreach (var okButton in rootSceneObject.FindAllById<ButtonNode>("back_to_game"))
            {
                okButton.Clicked += OnClick;
            }
        }

        private void OnClick()
        {
            // The checkbox counts only when sharing was allowed; with canShare false the result is
            // always DoNotShare.
            OnDone(_canShare && _shareCheckBox.Checked ? SharingPopupResult.Share : SharingPopupResult.DoNotShare);
        }

        private void OnDone(SharingPopupResult result)
        {
            DoClose(result);
        }

        public virtual ShareEndFreespinPopup WithParams(double totalWin, int spinsWin, bool canShare)
        {
            _canShare = canShare;

            // Formats the integer with comma grouping and no decimals; for example, 12345 becomes
            // "12,345".
            var spinWinString = spinsWin.ToString("N0", new NumberFormatInfo
            {
                NumberGroupSeparator = ","
            });

            foreach (var spinsWinTextNode in _spinsWinText)
            {
                spinsWinTextNode.TextLineRenderer.Text = spinWinString;
            }

            foreach (var spinsLoseTextNode in _spinsLoseText)
            {
                // Lose-page nodes get the same spin count as win-page nodes.
                spinsLoseTextNode.TextLineRenderer.Text = spinWinString;
            }

            string totalWinString = totalWin.ToCommaSeparatedStringWithFractional();

            foreach (var totalWinTextNode in _totalWinText)
            {
                // The formatted total is inserted into WinAmountTemplate, which defaults to the
                // bare value and can be replaced through WithWinAmountTemplate.
                totalWinTextNode.TextLineRenderer.Text = string.Format(WinAmountTemplate, totalWinString);
            }

            // Totals below 0.01 select "lose"; otherwise canShare chooses between "win_share" and
            // "win". For example, 0.005 shows lose, and 5 with sharing allowed shows win_share.
            SetPage(totalWin < 0.01 ? "lose" : canShare ? "win_share" : "win");

            return this;
        }

        public ShareEndFreespinPopup WithSharingState(bool sharingChecked)
        {
            // Sets the checkbox state; it affects the result only when WithParams allowed sharing.
            _shareCheckBox.Checked = sharingChecked;
            return this;
        }

        protected virtual void SetPage(string page)
        {
            var pagesNode = _sceneObject.BfSearch<ControlNode>("pages");
            // The page event is posted only when a "pages" node with a state machine exists;
            // otherwise nothing happens.
            if (pagesNode?.StateMachine != null)
            {
                pagesNode.PostStateMachineEvent(page);
            }
        }

        protected  ShareEndFreespinPopup WithWinAmountTemplate(string template)
        {
            WinAmountTemplate = template;
            return this;
        }
    }
}
