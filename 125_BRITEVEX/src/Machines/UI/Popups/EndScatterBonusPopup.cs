/*
 * Shows the end-of-scatter-bonus popup with a points total and a share checkbox, and returns how
 * the player left it. Clicking back_to_game yields OkClicked when the box is checked and
 * BackToGameClicked otherwise, while the OnBackButton override always yields BackToGameClicked.
 */
using ContentSystem;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.CommonViews.Contracts;
using CheckBoxNode = SF.Common.UI.ModelView.CheckBoxNode;

namespace BRITEVEX.Machines.UI.Popups
{
    [MachinesSceneResource("slot/popups/scatter/scene.object", SceneVersion.Default)]
    public class EndScatterBonusPopup : PopupV3<SharingPopupResult>
    {
        private CheckBoxNode _shareCheckBox;
        private ButtonNode _backButton;
        private BitmapTextNode _winText;

        /// <summary>
        /// Looks up the share checkbox, back button and win text before calling the base. The
        /// constructor body subscribes to _backButton, so these fields must already be set by the
        /// time it runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _shareCheckBox = _sceneObject.FindById<CheckBoxNode>("share");
            _backButton = _sceneObject.FindById<ButtonNode>("back_to_game");
            _winText = _sceneObject.FindById<BitmapTextNode>("win_text");

            base.InitializeComponents();
        }

        public EndScatterBonusPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager)
        {
            // The checkbox state is read when the button is clicked, not at construction.
            _backButton.Clicked += () => DoClose(_shareCheckBox.Checked ? SharingPopupResult.OkClicked : SharingPopupResult.BackToGameClicked);
        }

        protected override void OnBackButton()
        {
            DoClose(SharingPopupResult.BackToGameClicked);
        }

        public EndScatterBonusPopup WithPointsWin(double totalWin)
        {
            var formattedWin = totalWin.ToCommaSeparatedStringWithFractional();
            _winText.TextLineRenderer.Text = formattedWin;
            return this;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                ContentManager.UnloadHierarchy();
            }
        }
    }
}
