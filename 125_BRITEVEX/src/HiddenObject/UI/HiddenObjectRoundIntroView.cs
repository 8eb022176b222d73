/*
 * Shows the intro popup before a hidden-object round, with the number of items to find and a
 * character image streamed into the scene. InitializeComponents resolves the nodes under the
 * Popups container. The constructor places a newly created image stream node inside the Lucy
 * placeholder, and OnInitialize wires the two buttons. The boolean result is true when the start
 * button closes the popup and false when the close button does.
 */
using System.IO;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;

namespace BRITEVEX.HiddenObject.UI
{
    [SceneResource("HO/Popup/CompletePopups/sceneStartRound@.object", ScreenConstructor.Exclusive, SceneVersion.V3)]
    public class HiddenObjectRoundIntroView : PopupV3<bool>
    {
        /// <summary>
        /// This field is readonly, so every stream passed to SetLucyAssetStream goes into this same
        /// node, which was added to the placeholder once.
        /// </summary>
        private readonly ImageStreamNode _lucyImageStreamNode;
        public ContainerNode _popups;
        public ButtonNode _startBtn;
        public BitmapTextNode _itemsAmount;
        public BitmapTextNode _itemsAmountDescription;
        public ControlNode _lucy;
        public ButtonNode _closeBtn;
        public ContainerNode _lucysPlaceholder;

        public HiddenObjectRoundIntroView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            _lucyImageStreamNode = new ImageStreamNode(Game);
            _lucysPlaceholder.AddChild(_lucyImageStreamNode);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _closeBtn.Clicked += () => DoClose(false);
            _startBtn.Clicked += () => DoClose(true);
        }

        /// <summary>
        /// Only the count text is written, e.g. 12 becomes "12"; the description text keeps
        /// whatever the scene defines.
        /// </summary>
        public void Setup(int itemsCount)
        {
            _itemsAmount.TextRenderer.Text = $"{itemsCount}";
        }

        /// <summary>
        /// The stream is assigned before the Lucy control is switched to its "dynamic" state, so
        /// that state starts with the new image in place.
        /// </summary>
        public void SetLucyAssetStream(Stream lucyAssetStream)
        {
            _lucyImageStreamNode.SetStream(lucyAssetStream);
            Lucy_Dynamic();
        }

        /// <summary>
        /// The body is empty, so the back button neither closes the popup nor produces a result.
        /// </summary>
        protected override void OnBackButton()
        {
            // Обработка через кнопку закрыть
        }

        public void StartBtn_Up()
        {
            _startBtn.PostStateMachineEvent("up");
        }

        public void Lucy_Default()
        {
            _lucy.PostStateMachineEvent("default");
        }

        public void Lucy_Dynamic()
        {
            _lucy.PostStateMachineEvent("dynamic");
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

        protected override void InitializeComponents()
        {
            _popups = _sceneObject.FindById<ContainerNode>("Popups");
            // Children are searched inside Popups, and the placeholder inside Lucy, so each parent
            // has to be resolved before its children.
            _startBtn = _popups.FindById<ButtonNode>("StartBtn");
            _itemsAmount = _popups.FindById<BitmapTextNode>("ItemsAmount");
            _itemsAmountDescription = _popups.FindById<BitmapTextNode>("ItemsAmountDescription");
            _lucy = _popups.FindById<ControlNode>("Lucy");
            _closeBtn = _popups.FindById<ButtonNode>("CloseBtn");
            _lucysPlaceholder = _lucy.FindById<ContainerNode>("LucysPlaceholder");
            base.InitializeComponents();
        }
    }
}
