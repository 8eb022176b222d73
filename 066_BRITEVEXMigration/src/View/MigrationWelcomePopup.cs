/*
 * Scene-backed popup view for the migration welcome screen. It finds the collect button and its
 * text by id and passes the button to the base close handling. Disposing is raised on explicit
 * disposal.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Migration.View
{
    [SceneResource("Migration/Popups/sceneMigrationWelcome.object", ScreenConstructor.V3, SceneVersion.V2)]
    public class MigrationWelcomePopup : PopupV3<Unit>, IPresenterView
    {
        #region View elements
        public ButtonNode _collectBtn;
        public BitmapTextNode _collectBtnTxtWelcome;
        #endregion

        public event Action Disposing = () => { };

        public MigrationWelcomePopup(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // The button goes to HandleCloseButton, so no presenter code handles it, unlike the
            // enjoy popup's button.
            HandleCloseButton(_collectBtn);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing();
            }

            base.Dispose(disposing);
        }

        public void CollectBtn_Up()
        {
            _collectBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _collectBtn = _sceneObject.FindById<ButtonNode>("collectBtn");
            // Looked up under the button, so _collectBtn must be found first.
            _collectBtnTxtWelcome = _collectBtn.FindById<BitmapTextNode>("collectBtnTxtWelcome");
            base.InitializeComponents();
        }
    }
}
