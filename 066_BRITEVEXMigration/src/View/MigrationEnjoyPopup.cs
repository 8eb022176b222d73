/*
 * Scene-backed popup view for the migration enjoy screen. InitializeComponents finds the button
 * and text nodes by id. The constructor hooks the collect button's click and re-raises it as
 * ButtonClicked, which the presenter handles to decide when to close. Dispose raises Disposing and
 * unhooks the click.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Migration.View
{
    [SceneResource("Migration/Popups/sceneMigrationEnjoy.object", ScreenConstructor.V3, SceneVersion.V2)]
    public class MigrationEnjoyPopup : PopupV3<Unit>, IPresenterView
    {
        #region View elements

        public ButtonNode _collectBtn;
        public BitmapTextNode _txtLine3;
        public BitmapTextNode _txtLine2;
        public BitmapTextNode _txtLine1;
        public BitmapTextNode _title2Txt;
        public BitmapTextNode _title1Txt;
        public BitmapTextNode _collectBtnTxt;

        #endregion

        /// <summary>
        /// Both events start with empty delegates, so they can be raised without a null check.
        /// </summary>
        public event Action Disposing = () => { };
        public event Action ButtonClicked = () => { };

        public MigrationEnjoyPopup(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // _collectBtn must already be assigned by InitializeComponents when the base
            // constructor returns; otherwise this subscription throws.
            _collectBtn.Clicked += OnButtonClicked;
        }

        private void OnButtonClicked()
        {
            ButtonClicked();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing();
                // Runs only on explicit disposal: Disposing is raised first, then the click
                // handler is removed before the base disposes.
                _collectBtn.Clicked -= OnButtonClicked;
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
            _txtLine3 = _sceneObject.FindById<BitmapTextNode>("txtLine3");
            _txtLine2 = _sceneObject.FindById<BitmapTextNode>("txtLine2");
            _txtLine1 = _sceneObject.FindById<BitmapTextNode>("txtLine1");
            _title2Txt = _sceneObject.FindById<BitmapTextNode>("title2Txt");
            _title1Txt = _sceneObject.FindById<BitmapTextNode>("title1Txt");
            // Searched within the button rather than the whole scene, so this must run after
            // _collectBtn is found.
            _collectBtnTxt = _collectBtn.FindById<BitmapTextNode>("collectBtnTxt");
            base.InitializeComponents();
        }
    }
}
