/*
 * Grand-prize popup built on DoorsGameCoinsPopupBase. The base class counts the win amount up in
 * _winTxt and reports clicks of _btnCollect with _containerAnimation as the pin point. Two text
 * asset keys fill the two content lines. One graphic asset key sets an extra reward image in the
 * cards holder. The "plus" sprite and the cards container start hidden and excluded from layout,
 * and SetRewardImage is the only code here that shows them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using SF.Common.UI;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.Controls.V3;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.DynamicAssets.Implementation;
using Animator = Monosyne.Ext.Utils.Animator;

namespace BRITEVEX.DoorsGame.View.Popups
{
    [SceneResourceAttribute("DoorsGame/Popups/GrandPrize/sceneGrandPrize@.object")]
    public class DoorsGameGrandWinView : DoorsGameCoinsPopupBase, ICustomizableViewItem
    {
        /// <summary>
        /// Both dictionaries are assigned only in the constructor, which is why they are readonly
        /// without an initializer.
        /// </summary>
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;
        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers;

        public BitmapTextNode _contentTxtLine1;
        public BitmapTextNode _contentTxtLine2;
        public BoundsLayoutElementNode _cardsContainer;
        public SpriteLayoutElementNode _plusConteiner;
        public BitmapTextNode _winTxt;
        public ButtonNode _btnCollect;
        public ControlNode _containerAnimation;
        public ContainerNode _cardsHolder;
        public BitmapTextNode _txtBtn;
        protected override ButtonNode CollectButton => _btnCollect;
        protected override ContainerNode CoinsAnimationPinPoint => _containerAnimation;
        protected override AbstractTextRendererNode CoinsText => _winTxt;

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

        public DoorsGameGrandWinView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>
            {
                { "additionalRewardGrandWinPopupIcon", SetRewardImage }
            };
            _customTextsAssetsHandlers = new Dictionary<string, Action<string>>
            {
                { "grandPrizeHeaderDescription", s => _contentTxtLine1.TextLineRenderer.Text = s},
                { "grandPrizeRewardDescription", s => _contentTxtLine2.TextLineRenderer.Text = s}
            };
            // Hidden by default, so the extra reward area shows up only after a reward image is
            // received.
            UpdateAdditionalRewardIcon(true);
        }

        /// <summary>
        /// Each element gets two settings: Ignore drops it from layout so the rest closes the gap,
        /// and Hidden stops it from drawing. Passing true, for example, both hides the plus sign
        /// and cards container and lets layout skip them.
        /// </summary>
        private void UpdateAdditionalRewardIcon(bool isHidden)
        {
            this._plusConteiner.LayoutElement.Ignore = isHidden;
            this._plusConteiner.Hidden = isHidden;
            this._cardsContainer.LayoutElement.Ignore = isHidden;
            this._cardsContainer.Hidden = isHidden;
        }

        /// <summary>
        /// Invoked through the "additionalRewardGrandWinPopupIcon" handler with the asset stream.
        /// It shows the reward area, wraps the stream in a new image node and makes that node the
        /// holder's only child.
        /// </summary>
        private void SetRewardImage(Stream stream)
        {
            UpdateAdditionalRewardIcon(false);
            var image = new ImageStreamNode(Game);
            image.SetStream(stream);
            _cardsHolder.Visible = true;
            // Clearing the holder first means a second reward image replaces the first instead of
            // stacking on it.
            _cardsHolder.RemoveAllChildren();
            _cardsHolder.AddChild(image);
        }

        public void BtnCollect_Up()
        {
            _btnCollect.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _contentTxtLine1 = this._sceneObject.FindById<BitmapTextNode>("contentTxtLine1");
            _contentTxtLine2 = this._sceneObject.FindById<BitmapTextNode>("contentTxtLine2");
            _cardsContainer = this._sceneObject.FindById<BoundsLayoutElementNode>("cardsContainer");
            _plusConteiner = this._sceneObject.FindById<SpriteLayoutElementNode>("plusConteiner");
            _winTxt = this._sceneObject.FindById<BitmapTextNode>("winTxt");
            _btnCollect = this._sceneObject.FindById<ButtonNode>("btnCollect");
            _containerAnimation = this._sceneObject.FindById<ControlNode>("containerAnimation");
            // The holder is searched inside _cardsContainer, so the container must be bound first;
            // the button label likewise needs _btnCollect.
            _cardsHolder = this._cardsContainer.FindById<ContainerNode>("cardsHolder");
            _txtBtn = this._btnCollect.FindById<BitmapTextNode>("txtBtn");
            base.InitializeComponents();
        }
    }
}
