/*
 * Scene-backed popup that serves both as the custom IDFA pre-permission popup and as the
 * instructions popup. InitializeComponents finds the nodes by id, the constructor hooks up the two
 * buttons, and the main button closes the popup with a completed result. The privacy button raises
 * PrivacyClicked for the command to handle. The public helper methods post named events to node
 * state machines to switch the layout; WithInstructions applies the set used for the instructions
 * variant.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Idfa.View
{
    [SceneResource("Popups/IDFApopup/sceneIDFApopup@.object", (ScreenConstructor) 2, (SceneVersion) 1)]
    public class IdfaPopup : PopupV3<Unit>
    {
        public ControlNode _giftObject;
        public ControlNode _textBox;
        public ControlNode _object_smallText;
        public ButtonNode _mainButton;
        public ControlNode _container_TitleText;
        public ButtonNode _btn_privacyNotice;
        public MultilineBitmapTextNode _text0;
        public MultilineBitmapTextNode _txt_small;
        public BitmapTextNode _btnMainName;
        public BitmapTextNode _titleText0;
        public BitmapTextNode _titleText1;
        public BitmapTextNode _txt_privacyNotice;

        /// <summary>
        /// Starts with an empty handler, so raising it when no one has subscribed does not throw.
        /// </summary>
        public event Action PrivacyClicked = () => { };

        /// <summary>
        /// The constructor body subscribes to _mainButton and _btn_privacyNotice, so it relies on
        /// InitializeComponents having assigned them by the time this body runs.
        /// </summary>
        public  IdfaPopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            _mainButton.Clicked += OnMainButtonClicked;
            _btn_privacyNotice.Clicked += OnPrivacyClicked;
        }

        /// <summary>
        /// Closing with Unit.Nothing completes the modal, which IdfaPopupCommand treats as
        /// acceptance. This is the only close path in this class.
        /// </summary>
        private void OnMainButtonClicked()
        {
            DoClose(Unit.Nothing);
        }

        private void OnPrivacyClicked()
        {
            PrivacyClicked();
        }

        /// <summary>
        /// Switches the text box, the title, the gift object and the small text to their
        /// instruction states. It returns the same popup so the call can be chained.
        /// </summary>
        public IdfaPopup WithInstructions()
        {
            TextBox_Text1();
            Container_TitleText_Title1();
            GiftObject_GiftsIs();
            Object_smallText_TextAbsent();
            return this;
        }

        public void GiftObject_GiftsAbsent()
        {
            _giftObject.PostStateMachineEvent("giftsAbsent");
        }

        public void GiftObject_GiftsIs()
        {
            _giftObject.PostStateMachineEvent("giftsIs");
        }

        public void TextBox_Text0()
        {
            _textBox.PostStateMachineEvent("text0");
        }

        public void TextBox_Text1()
        {
            _textBox.PostStateMachineEvent("text1");
        }

        public void Object_smallText_TextIs()
        {
            _object_smallText.PostStateMachineEvent("textIs");
        }

        public void Object_smallText_TextAbsent()
        {
            _object_smallText.PostStateMachineEvent("textAbsent");
        }

        public void MainButton_NoSoundHover()
        {
            _mainButton.PostStateMachineEvent("noSoundHover");
        }

        public void MainButton_YesSoundHover()
        {
            _mainButton.PostStateMachineEvent("yesSoundHover");
        }

        public void MainButton_Up()
        {
            _mainButton.PostStateMachineEvent("up");
        }

        public void Container_TitleText_Title0()
        {
            _container_TitleText.PostStateMachineEvent("title0");
        }

        public void Container_TitleText_Title1()
        {
            _container_TitleText.PostStateMachineEvent("title1");
        }

        public void Btn_privacyNotice_Up()
        {
            _btn_privacyNotice.PostStateMachineEvent("up");
        }

        /// <summary>
        /// The child text nodes are searched within their parent nodes, so the parents have to be
        /// found first. base.InitializeComponents runs after all fields are assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            _giftObject = _sceneObject.FindById<ControlNode>("giftObject");
            _textBox = _sceneObject.FindById<ControlNode>("textBox");
            _object_smallText = _sceneObject.FindById<ControlNode>("object_smallText");
            _mainButton = _sceneObject.FindById<ButtonNode>("MainButton");
            _container_TitleText = _sceneObject.FindById<ControlNode>("container_TitleText");
            _btn_privacyNotice = _sceneObject.FindById<ButtonNode>("btn_privacyNotice");
            _text0 = _textBox.FindById<MultilineBitmapTextNode>("text0");
            _txt_small = _object_smallText.FindById<MultilineBitmapTextNode>("txt_small");
            _btnMainName = _mainButton.FindById<BitmapTextNode>("btnMainName");
            _titleText0 = _container_TitleText.FindById<BitmapTextNode>("TitleText0");
            _titleText1 = _container_TitleText.FindById<BitmapTextNode>("TitleText1");
            _txt_privacyNotice = _btn_privacyNotice.FindById<BitmapTextNode>("txt_privacyNotice");
            base.InitializeComponents();
        }
    }
}
