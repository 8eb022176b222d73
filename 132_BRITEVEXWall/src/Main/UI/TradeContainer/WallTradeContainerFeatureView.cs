/*
 * Displays one tradeable item in a scroll list: a button with a web-loaded image, a title label
 * and a delay timer panel. The constructor puts a cached web image node into the button's
 * color-correction holder and forwards button clicks to FeatureClicked. Callers switch the button
 * between its enabled and dimmed looks with EnableIcon and DisableIcon, and they show, hide or set
 * the text of the timer. They can also read the timer container's frame pulse and whether the
 * scene object is disposed.
 */
using System;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI.ModelView.V3;
using Monosyne.Ext.Utils;
using Monosyne.Ext;
using Monosyne;
using Monosyne.Components;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;

namespace BRITEVEX.Wall.Main.UI.TradeContainer
{
    [SceneResource("Wall/MainVer2/sceneTradeItem.object")]
    public class WallTradeContainerFeatureView : ScrollItemNode, IWallTradeContainerFeatureView
    {
        #region Events

        public event Action Disposing = delegate { };
        public event Action FeatureClicked = delegate { };

        #endregion

        #region Fields

        private readonly WebImageCachedNode _imageNode;
        public BitmapTextNode _tradeItemNameTxt;
        public ButtonNode _trade;
        public ColorCorrectionNode _tradeHolder;
        public ContainerNode _tradeDelayTimer;
        public BitmapTextNode _tradeDelayTimerTxt;

        #endregion

        #region Constructor

        public WallTradeContainerFeatureView(AbstractNode node, IHierarchicContentManager contentManager, WebImageLoader webImageLoader)
            : base(node, contentManager)
        {
            // _tradeHolder is only assigned in InitializeComponents, so that lookup must have run
            // before this line.
            _imageNode = new WebImageCachedNode(_tradeHolder.Game, webImageLoader, true);
            _tradeHolder.AddChild(_imageNode);

            _trade.Clicked += () => FeatureClicked();
        }

        #endregion

        #region Public Methods

        public void UpdateImageUrl(string url)
        {
            _imageNode.LoadAsync(url, nameof(WallTradeContainerFeatureView));
        }

        public void UpdateTitle(string tittleText)
        {
            _tradeItemNameTxt.ChangeText(tittleText);
        }

        public void EnableIcon()
        {
            // The state machine event changes the look, and the Disabled flag changes whether the
            // button reacts. Both are set so they agree: "up" goes with enabled, "dimmed" with
            // disabled.
            Trade_Up();
            _trade.Disabled = false;
        }

        public void DisableIcon()
        {
            Trade_Dimmed();
            _trade.Disabled = true;
        }

        public void ShowTimer()
        {
            _tradeDelayTimer.Hidden = false;
        }

        public void HideTimer()
        {
            _tradeDelayTimer.Hidden = true;
        }

        public void UpdateTimerText(string text)
        {
            _tradeDelayTimerTxt.ChangeText(text);
        }

        public override void Dispose()
        {
            Disposing();
            base.Dispose();
        }

        public Size ViewItemSize => ItemSize;
        /// <summary>
        /// Comes from the timer container rather than from this item's root node.
        /// </summary>
        public IFramePulse GetFramePulse => _tradeDelayTimer.GetFramePulse();
        /// <summary>
        /// Reports the scene object's state, so callers can check before touching a row that may
        /// have been torn down.
        /// </summary>
        public bool IsDisposed => _sceneObject.IsDisposed;

        public void Trade_Up()
        {
            _trade.PostStateMachineEvent("up");
        }

        public void Trade_Dimmed()
        {
            _trade.PostStateMachineEvent("dimmed");
        }

        protected override void InitializeComponents()
        {
            _tradeItemNameTxt = _sceneObject.FindById<BitmapTextNode>("tradeItemNameTxt");
            _trade = _sceneObject.FindById<ButtonNode>("trade");
            _tradeHolder = _trade.FindById<ColorCorrectionNode>("tradeHolder");
            _tradeDelayTimer = _trade.FindById<ContainerNode>("tradeDelayTimer");
            _tradeDelayTimerTxt = _tradeDelayTimer.FindById<BitmapTextNode>("tradeDelayTimerTxt");
            base.InitializeComponents();
        }
        #endregion
    }
}
