/*
 * Reward popup that shows the coin amount won and closes when the collect button is clicked,
 * returning the button's world position as its result. It is preloaded. InitializeComponents finds
 * its nodes before the constructor subscribes to the button, and the public BtnCollect methods
 * forward hover and release events to the button's state machine.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using SF.Common.UI;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.RewardedVideos.View
{
    [SceneResource("RewardedVideos/RewardPopup/sceneCollectVideoRevard@.object", ScreenConstructor.Preload, SceneVersion.V3)]
    public class RewardedVideosBonusPopupView : PopupV3<Monosyne.Vector2D>
    {
        private const string CoinsSymbol = "*";
        
        public ButtonNode _btnCollect;
        public BitmapTextNode _prizeTxt;
        public MultilineBitmapTextNode _txtYouWin;
        public BitmapTextNode _txtCollect;

        public RewardedVideosBonusPopupView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // The position is read at click time, so it reflects where the button is in the world
            // at that moment.
            _btnCollect.Clicked += () => DoClose(RetrieveCoinsPosition());
        }

        public void SetAmount(double amount)
        {
            // The amount is prefixed with the coin symbol and formatted by the comma-separated
            // string extension.
            _prizeTxt.TextRenderer.Text = CoinsSymbol + amount.ToCommaSeparatedString();
        }

        private Monosyne.Vector2D RetrieveCoinsPosition()
        {
            return _btnCollect.TransformModel.WorldTransform.Position;
        }

        public void BtnCollect_NoSoundHover()
        {
            _btnCollect.PostStateMachineEvent("noSoundHover");
        }

        public void BtnCollect_YesSoundHover()
        {
            _btnCollect.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnCollect_Up()
        {
            _btnCollect.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _btnCollect = _sceneObject.FindById<ButtonNode>("btnCollect");
            _prizeTxt = _sceneObject.FindById<BitmapTextNode>("prizeTxt");
            _txtYouWin = _sceneObject.FindById<MultilineBitmapTextNode>("txtYouWin");
            // The collect label is looked up inside the button, while the other nodes come from
            // the scene root.
            _txtCollect = _btnCollect.FindById<BitmapTextNode>("txtCollect");

            base.InitializeComponents();
        }
    }
}
