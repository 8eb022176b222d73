/*
 * Shows the standalone Tournamania intro popup and reports which choice closed it.
 * InitializeComponents looks up the buttons, text nodes and avatar container by id in the loaded
 * scene. The constructor then wires the close, play-now, connect and info buttons so that each one
 * closes the popup with its own result. WithAva fills the avatar container with a sprite stretched
 * to its bounds and returns the popup for chaining. The remaining public methods post named
 * state-machine events to individual buttons.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using Monosyne.Sprite;
using ButtonNode = Monosyne.Scene.V3.Widgets.ButtonNode;


namespace BRITEVEX.Machines.Tournamania.View
{
    [SceneResource("IngameTournamania/StandaloneIntroPopup/sceneUserPopup@.object", ScreenConstructor.BottomLayerA, SceneVersion.V3)]
    public class StandaloneIntroPopup: PopupV3<IntroPopupResult>
    {
        public ControlNode _userAva;
        public ButtonNode _connectBtn;
        public ButtonNode _infoButton;
        public ButtonNode _closeBtn;
        public BitmapTextNode _txtNew;
        public BitmapTextNode _txtConnectFacebook;
        public MultilineBitmapTextNode _txtCompeteTournamanaia;
        public ButtonNode _playNowBtn;
        public BitmapTextNode _txtConnect;
        public BitmapTextNode _txtPlayNow;

        public StandaloneIntroPopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // These fields are assigned only in InitializeComponents, so the base constructor must
            // already have run it before this line; otherwise each wiring call here would
            // dereference null.
            HandleCloseButton(_closeBtn);

            _playNowBtn.Clicked += () => DoClose(IntroPopupResult.PlayNow);
            _connectBtn.Clicked += () => DoClose(IntroPopupResult.ConnectToFacebook);
            _infoButton.Clicked += () => DoClose(IntroPopupResult.ShowInfo);

            // Clears whatever the scene placed in the avatar container and disposes it, so after
            // the first WithAva call the added sprite is the container's only content.
            _userAva.RemoveAllChildren(ComponentRemoveMode.Dispose);
        }

        public StandaloneIntroPopup WithAva(SpriteFrameSheet sprite)
        {
            // Each call adds one more sprite node; nothing here removes a node added by an earlier
            // call.
            var ava = new SpriteReferenceNode(Game);
            ava.SpriteFrameSheetReference = sprite;
            // The sprite renderer takes the container's bounding size, and the stretch mode set
            // below scales the sprite frame to fill that size.
            Rectangle.ToSize(ref _userAva.BoundingRect, ref ava.SpriteRenderer.Size);
            ava.NormalSpriteRenderer.StretchMode = StretchMode.StretchToContainerSize;
            _userAva.AddChild(ava);

            return this;
        }

        public void ConnectBtn_NoSoundHover()
        {
            // Each of these methods only posts the named event to one button's state machine, and
            // the same three event names are repeated for every button.
            _connectBtn.PostStateMachineEvent("noSoundHover");
        }

        public void ConnectBtn_YesSoundHover()
        {
            _connectBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void ConnectBtn_Up()
        {
            _connectBtn.PostStateMachineEvent("up");
        }

        public void InfoButton_NoSoundHover()
        {
            _infoButton.PostStateMachineEvent("noSoundHover");
        }

        public void InfoButton_YesSoundHover()
        {
            _infoButton.PostStateMachineEvent("yesSoundHover");
        }

        public void InfoButton_Up()
        {
            _infoButton.PostStateMachineEvent("up");
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        public void PlayNowBtn_NoSoundHover()
        {
            _playNowBtn.PostStateMachineEvent("noSoundHover");
        }

        public void PlayNowBtn_YesSoundHover()
        {
            _playNowBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void PlayNowBtn_Up()
        {
            _playNowBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _userAva = _sceneObject.FindById<ControlNode>("UserAva");
            _connectBtn = _sceneObject.FindById<ButtonNode>("ConnectBtn");
            _infoButton = _sceneObject.FindById<ButtonNode>("InfoButton");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _txtNew = _sceneObject.FindById<BitmapTextNode>("txtNew");
            _txtConnectFacebook = _sceneObject.FindById<BitmapTextNode>("txtConnectFacebook");
            _txtCompeteTournamanaia = _sceneObject.FindById<MultilineBitmapTextNode>("txtCompeteTournamanaia");
            _playNowBtn = _sceneObject.FindById<ButtonNode>("PlayNowBtn");
            // These two labels are looked up inside their buttons rather than from the scene root,
            // so they must be descendants of those buttons in the scene.
            _txtConnect = _connectBtn.FindById<BitmapTextNode>("txtConnect");
            _txtPlayNow = _playNowBtn.FindById<BitmapTextNode>("txtPlayNow");
            // Base initialization runs only after all lookups, once every field has been assigned.
            base.InitializeComponents();
        }
    }
}
