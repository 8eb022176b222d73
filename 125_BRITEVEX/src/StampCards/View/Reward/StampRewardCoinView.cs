/*
 * Wraps the reward coin scene in both directions: calls become state-machine events posted to its
 * "StampCardCoin" node, and the scene's completion events become C# events. The constructor wires
 * three named scene events to CoinEnterFinished, CoinHideFinished and CoinScaleFinished, so a
 * caller can post show, scale or hide and wait for the matching finish event. The node references
 * are looked up in InitializeComponents, so the posting methods depend on that having run first.
 */
using ContentSystem.Scenes;
using Monosyne.Ext;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using System;
using Monosyne.Content;
using Monosyne.Events.Filters;

namespace BRITEVEX.StampCards.View.Reward
{
    [SceneResource("StampCards/Popups/StampReward/sceneCoin.object", ScreenConstructor.UIScreen, SceneVersion.V3)]
    public class StampRewardCoinView : UIControlV3, IStampRewardCoinView
    {
        public ControlNode _stampCardCoin;
        public SpriteNode _stampCoin;

        /// <summary>
        /// Empty default delegates let the filter lambdas call the events directly without a null
        /// check.
        /// </summary>
        public event Action CoinEnterFinished = delegate { };
        public event Action CoinHideFinished = delegate { };
        public event Action CoinScaleFinished = delegate { };

        public StampRewardCoinView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            Scene.EventFilters.Add(new EventFilterByEventName("CoinEnteringFinished", () => CoinEnterFinished()));
            Scene.EventFilters.Add(new EventFilterByEventName("CoinHidingFinished", () => CoinHideFinished()));
            Scene.EventFilters.Add(new EventFilterByEventName("CoinScalingFinished", () => CoinScaleFinished()));
        }

        public AbstractNode Node => this;

        public float Width => BoundingRect.Width;

        public float PositionX
        {
            // Reading adds the coin sprite's local X to the view's X, but writing sets only the
            // view's X. For example, setting 100 with the sprite at 20 reads back as 120.
            get => TransformModel.PositionX + _stampCoin.TransformModel.PositionX;
            set => TransformModel.PositionX = value;
        }

        public void ShowCoin()
        {
            StampCardCoin_ShowCoin();
        }

        public void ScaleCoin()
        {
            StampCardCoin_ScaleCoin();
        }

        public void DisappearCoin()
        {
            StampCardCoin_DisappearCoin();
        }

        public void StampCardCoin_HideCoin()
        {
            _stampCardCoin.PostStateMachineEvent("hideCoin");
        }

        public void StampCardCoin_StaticCoin()
        {
            _stampCardCoin.PostStateMachineEvent("staticCoin");
        }

        public void StampCardCoin_ShowCoin()
        {
            _stampCardCoin.PostStateMachineEvent("showCoin");
        }

        public void StampCardCoin_ScaleCoin()
        {
            _stampCardCoin.PostStateMachineEvent("scaleCoin");
        }

        public void StampCardCoin_DisappearCoin()
        {
            _stampCardCoin.PostStateMachineEvent("disappearCoin");
        }

        protected override void InitializeComponents()
        {
            // The sprite is searched for inside the StampCardCoin node, so that node must be found
            // first; the StampCardCoin_ methods dereference these fields and need this lookup to
            // have run.
            _stampCardCoin = _sceneObject.FindById<ControlNode>("StampCardCoin");
            _stampCoin = _stampCardCoin.FindById<SpriteNode>("stampCoin");
            base.InitializeComponents();
        }

        /// <summary>
        /// The explicit implementation forwards to the inherited DrawOrder, so callers holding the
        /// interface change the real draw order.
        /// </summary>
        int IStampRewardItem.DrawOrder
        {
            get { return DrawOrder; }
            set { DrawOrder = value; }
        }
    }
}
