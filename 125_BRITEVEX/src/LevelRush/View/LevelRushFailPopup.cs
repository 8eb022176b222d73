/*
 * Binds a times-up popup scene to code: its nodes are looked up by id during component
 * initialization, the close button is hooked in the constructor, and each public method posts one
 * named event to the state machine of either the popup node or the close button.
 */
namespace BRITEVEX.LevelRush.View
{
    using ContentSystem.Scenes;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.UI;

    [SceneResource(
        path: @"LevelRush/ChallengeNotification/sceneTimesUpPopup@.object",
        constructor: ScreenConstructor.LevelRush,
        sceneVersion: SceneVersion.V2)]
    public class LevelRushFailPopup : PopupV3<Unit>
    {
        public ControlNode _timesUpPopup;
        public BitmapTextNode _txtBetterLuck;
        public BitmapTextNode _txtTimesUp;
        public ButtonNode _btnClose;

        /// <summary>
        /// The body assumes _btnClose is already set, and only InitializeComponents assigns it, so
        /// that method must have run during base construction or a null button is passed.
        /// </summary>
        public LevelRushFailPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            this.HandleCloseButton(this._btnClose);
        }

        /// <summary>
        /// Event names are plain strings, so a mismatch with the scene's state machine is not
        /// caught at compile time.
        /// </summary>
        public void TimesUpPopup_ShowTimesUp()
        {
            this._timesUpPopup.PostStateMachineEvent("showTimesUp");
        }

        public void TimesUpPopup_StaticTimesUp()
        {
            this._timesUpPopup.PostStateMachineEvent("staticTimesUp");
        }

        public void TimesUpPopup_EmptyTimesUp()
        {
            this._timesUpPopup.PostStateMachineEvent("emptyTimesUp");
        }

        public void BtnClose_NoSoundHover()
        {
            this._btnClose.PostStateMachineEvent("noSoundHover");
        }

        public void BtnClose_YesSoundHover()
        {
            this._btnClose.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnClose_Up()
        {
            this._btnClose.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // The popup node is found first because the other three lookups search inside it
            // rather than the whole scene.
            this._timesUpPopup = this._sceneObject.FindById<ControlNode>("TimesUpPopup");
            this._txtBetterLuck = this._timesUpPopup.FindById<BitmapTextNode>("txtBetterLuck");
            this._txtTimesUp = this._timesUpPopup.FindById<BitmapTextNode>("txtTimesUp");
            this._btnClose = this._timesUpPopup.FindById<ButtonNode>("btnClose");
            base.InitializeComponents();
        }
    }
}
