/*
 * Shows a friends-permissions notice that closes from either its close button or its Next button.
 * InitializeComponents finds the nodes by id. The constructor then wires both buttons and sets the
 * Next label, so those fields must already be set when the constructor body runs. With logs an
 * impression analytics event and hands the popup back to the caller.
 */
using SF.Common.UI;
using SF.Common.UI.Scene;
using Monosyne.Scene.V3;
using Monosyne.Content;
using Monosyne.Scene.V3.Widgets;
using Unit = Monosyne.Unit;
using BRITEVEX.Analytics;
using BRITEVEX.Shared.Analytics.Events;
using BRITEVEX.TextResources;
using static Monosyne.Ext.NodeExtensions;
using static BRITEVEX.Shared.Analytics.Events.FbDialogTypes;
using static BRITEVEX.Shared.Analytics.Events.PreloginFbDialogsEvents;

namespace BRITEVEX.MegaBonus.View
{
    [SceneResource("Popups/LobbyPopups/sceneMegaBonusFriendsPermissions@.object",
        ScreenConstructor.Optimized, ContentSystem.Scenes.SceneVersion.V3_0)]
    public class MegaBonusFriendsPermissionsPopup : PopupV3<Unit>
    {
        #region Fields
        
        public ButtonNode _closeBtn;
        public BitmapTextNode _line4Txt;
        public BitmapTextNode _line3Txt;
        public ButtonNode _nextBtn;
        public BitmapTextNode _line2Txt;
        public BitmapTextNode _line1Txt;
        public BitmapTextNode _titleTxt;
        public BitmapTextNode _btnName;

        #endregion Fields
        

        public MegaBonusFriendsPermissionsPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(
            rootSceneObject, contentManager)
        {
            HandleCloseButton(_closeBtn);
            // Next finishes the popup with Unit.Nothing rather than leaving it open.
            _nextBtn.Clicked += () => DoClose(Unit.Nothing);
            _btnName.TextLineRenderer.Text = AppResources.Popups_btnName_Next;
        }

        /// <summary>
        /// The impression is logged when With is called, not when the popup appears, so each call
        /// to With logs it once more. The return type is the base popup, so callers see only the
        /// popup API.
        /// </summary>
        internal PopupV3<Unit> With(SlotomaniaAnalytics analytics)
        {
            analytics.LogEvent(PreLoginFbDialogImpressionSuccess(AskRecipientsWithoutMessageDialog));
            return this;
        }

        #region Generated Code

        #region Do Methods
        public void CloseBtn_NoSoundHover()
            => _closeBtn.PostStateMachineEvent("noSoundHover");
        public void CloseBtn_YesSoundHover()
            => _closeBtn.PostStateMachineEvent("yesSoundHover");
        public void CloseBtn_Up()
            => _closeBtn.PostStateMachineEvent("up");
        public void NextBtn_NoSoundHover()
            => _nextBtn.PostStateMachineEvent("noSoundHover");
        public void NextBtn_YesSoundHover()
            => _nextBtn.PostStateMachineEvent("yesSoundHover");
        public void NextBtn_Up()
            => _nextBtn.PostStateMachineEvent("up");
        #endregion Do Methods

        #region Unity
        /// <summary>
        /// BtnName is searched inside NextBtn, so _nextBtn must be found first.
        /// base.InitializeComponents runs after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _line4Txt = _sceneObject.FindById<BitmapTextNode>("Line4Txt");
            _line3Txt = _sceneObject.FindById<BitmapTextNode>("Line3Txt");
            _nextBtn = _sceneObject.FindById<ButtonNode>("NextBtn");
            _line2Txt = _sceneObject.FindById<BitmapTextNode>("Line2Txt");
            _line1Txt = _sceneObject.FindById<BitmapTextNode>("Line1Txt");
            _titleTxt = _sceneObject.FindById<BitmapTextNode>("TitleTxt");
            _btnName = _nextBtn.FindById<BitmapTextNode>("BtnName");
            base.InitializeComponents();
        }
        #endregion Unity

        #endregion Generated Code
    }
}
