/*
 * Tutorial popup that shows a default text layout until a "tutorialScreen" graphic asset arrives,
 * then replaces that layout with the streamed image. The graphic handler map holds only that one
 * key, and the text handler map starts empty. Nodes are found by id in InitializeComponents, and
 * the close button is wired with HandleCloseButton in the constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.DynamicAssets.API;
using static Monosyne.Ext.NodeExtensions;
using Unit = Monosyne.Unit;

namespace BRITEVEX.DoorsGame.View.Popups
{
    [SceneResource("DoorsGame/Popups/Tutorial/sceneDoorsGameTutorial@.object", ScreenConstructor.Type2)]
    public class DoorsGameTutorialView : PopupV3<Unit>, ICustomizableViewItem
    {
        private readonly Dictionary<string, System.Action<Stream>> _customGraphicAssetsHandlers;
        private readonly Dictionary<string, System.Action<string>> _customTextsAssetsHandlers = new Dictionary<string, System.Action<string>>();

        public ContainerNode _tutorialContainer;
        public ContainerNode _tutorialDefault;
        public ContainerNode _tutorialHolder;
        public ButtonNode _btnClose;

        public MultilineBitmapTextNode _contentTxt2;
        public BitmapTextNode _contentTxt1;
        public MultilineBitmapTextNode _contentTxt3;
        public MultilineBitmapTextNode _contentTxt4;

        public BitmapTextNode _txtBtn;

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

        public DoorsGameTutorialView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // The handler defers to SetTutorialImage, which uses _tutorialDefault and
            // _tutorialHolder, so it may only be invoked once InitializeComponents has set them.
            _customGraphicAssetsHandlers = new Dictionary<string, System.Action<Stream>>
            {
                {
                    "tutorialScreen", s => SetTutorialImage(s)
                }
            };

            // HandleCloseButton receives the current value of _btnClose, so that field must
            // already be assigned when this line runs.
            HandleCloseButton(_btnClose);
        }

        private void SetTutorialImage(Stream stream)
        {
            var imageToShow = new ImageStreamNode(Game);
            imageToShow.SetStream(stream);

            // Hiding the default layout and showing the holder swaps the built-in tutorial text
            // for the streamed image.
            _tutorialDefault.Visible = false;
            _tutorialHolder.Visible = true;

            // Existing children are disposed before the new image is added, so a repeated asset
            // replaces the previous image instead of stacking on it. For example, a second stream
            // still leaves one child, not two.
            _tutorialHolder.RemoveAllChildren(ComponentRemoveMode.Dispose);

            _tutorialHolder.AddChild(imageToShow);
        }

        public void BtnClose_Up()
        {
            _btnClose.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _tutorialContainer = _sceneObject.FindById<ContainerNode>("tutorialContainer");
            _tutorialDefault = _tutorialContainer.FindById<ContainerNode>("tutorialDefault");
            _tutorialHolder = _tutorialContainer.FindById<ContainerNode>("tutorialHolder");
            _btnClose = _tutorialContainer.FindById<ButtonNode>("btnClose");
            _contentTxt2 = _tutorialDefault.FindById<MultilineBitmapTextNode>("contentTxt2");
            _contentTxt1 = _tutorialDefault.FindById<BitmapTextNode>("contentTxt1");
            _contentTxt3 = _tutorialDefault.FindById<MultilineBitmapTextNode>("contentTxt3");
            _contentTxt4 = _tutorialDefault.FindById<MultilineBitmapTextNode>("contentTxt4");
            // The text nodes are searched under tutorialDefault and the button text under
            // btnClose, so both containers must be found first.
            _txtBtn = _btnClose.FindById<BitmapTextNode>("txtBtn");

            base.InitializeComponents();
        }
    }
}
