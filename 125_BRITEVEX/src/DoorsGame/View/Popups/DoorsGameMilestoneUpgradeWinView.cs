/*
 * Milestone-upgrade win popup built from its scene resource. It reuses DoorsGameCoinsPopupBase for
 * the coin display by pointing that base at the collect button and the win text.
 * InitializeComponents looks up each node by id before calling the base, so the base sees them
 * already set. Custom text assets arrive through CustomTextsAssetsHandlers, keyed by asset name,
 * and each handler writes one content line; the graphic handler map starts empty. Pressing collect
 * closes the popup with Unit.Nothing.
 */
using System;
using System.Collections.Generic;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using SF.Common.UI;
using BRITEVEX.DynamicAssets.API;
using static Monosyne.Ext.NodeExtensions;
using Unit = Monosyne.Unit;

namespace BRITEVEX.DoorsGame.View.Popups
{
    [SceneResource("DoorsGame/Popups/MilestoneUpgrade/sceneMilestoneUpgrade@.object", ScreenConstructor.Type2)]
    public class DoorsGameMilestoneUpgradeWinView : DoorsGameCoinsPopupBase, ICustomizableViewItem
    {
        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers;

        private readonly Dictionary<string, Action<System.IO.Stream>> _customGraphicAssetsHandlers =
            new Dictionary<string, Action<System.IO.Stream>>();

        public MultilineBitmapTextNode _contentTxtLine1;
        public BitmapTextNode _contentTxtLine2;
        public BitmapTextNode _contentTxtLine3;
        public ButtonNode _btnCollect;
        public BitmapTextNode _winTxt;
        public BitmapTextNode _txtBtn;

        protected override ButtonNode CollectButton => _btnCollect;

        /// <summary>
        /// The coin animation is anchored to the collect button itself, unlike
        /// DoorsGameMilestoneWinView, which uses a separate container.
        /// </summary>
        protected override ContainerNode CoinsAnimationPinPoint => _btnCollect;

        protected override AbstractTextRendererNode CoinsText => _winTxt;

        public Dictionary<string, Action<System.IO.Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;

        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

        public DoorsGameMilestoneUpgradeWinView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // These handlers close over the text fields, so they must only be invoked after
            // InitializeComponents has found those nodes. A key not listed here simply has no
            // handler in this map.
            _customTextsAssetsHandlers = new Dictionary<string, Action<string>>
            {
                {
                    "milestoneUpgradeText",
                    s => _contentTxtLine1.TextRenderer.Text = s
                },
                {
                    "milestoneUpgradeLeftBottomText",
                    s => _contentTxtLine2.TextRenderer.Text = s
                },
                {
                    "milestoneUpgradeRightBottomText",
                    s => _contentTxtLine3.TextRenderer.Text = s
                }
            };
        }

        protected override void OnBtnCollectClicked()
        {
            DoClose(Unit.Nothing);
        }

        public void BtnCollect_Up()
        {
            _btnCollect.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _contentTxtLine1 = _sceneObject.FindById<MultilineBitmapTextNode>("contentTxtLine1");
            _contentTxtLine2 = _sceneObject.FindById<BitmapTextNode>("contentTxtLine2");
            _contentTxtLine3 = _sceneObject.FindById<BitmapTextNode>("contentTxtLine3");
            _btnCollect = _sceneObject.FindById<ButtonNode>("btnCollect");
            _winTxt = _sceneObject.FindById<BitmapTextNode>("winTxt");
            // txtBtn is searched inside the collect button, so btnCollect must be found first.
            _txtBtn = _btnCollect.FindById<BitmapTextNode>("txtBtn");

            // Base initialization runs last, once CollectButton, CoinsAnimationPinPoint and
            // CoinsText can return real nodes.
            base.InitializeComponents();
        }
    }
}
