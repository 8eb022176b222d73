/*
 * Shows a reward popup that holds a won item view and a collect button. InitializeComponents finds
 * the scene nodes by id, and the constructor then subscribes to the collect button, so those
 * lookups must already have run. A collect click disables the button and then raises
 * CollectClicked. CloseView ends the popup with Unit.Nothing, and Dispose removes the click
 * handler.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using BRITEVEX.WhammyMinigame.Game.MainScreen.View;

namespace BRITEVEX.WhammyMinigame.Game.RewardScreen.View
{
    /// <summary>
    /// The path constant below ties this class to its scene resource, built with the content
    /// manager and dependencies.
    /// </summary>
    [SceneResource(
        WhammyMinigameReward,
        ScreenConstructor.WithContentManagerAndDependencies,
        SceneVersion.V3)]
    public class WhammyMinigameRewardScreenView : PopupV3<Monosyne.Unit>, IWhammyMinigameRewardScreenView
    {
        private const string WhammyMinigameReward = "Whammy/Reward/sceneWhammyReward.object";
        
        /// <summary>
        /// The empty default delegate lets OnCollectClicked raise the event with no null check,
        /// even when no one has subscribed.
        /// </summary>
        public event Action CollectClicked = () => { };

        public ContainerNode CoinsTarget => _coinsBounds;

        public ContainerNode _itemHolder;
        public ButtonNode _collectBtn;
        public BitmapTextNode _amazing;
        public ControlNode _coinsBounds;
        public BitmapTextNode _collectBtnTxt;

        public WhammyMinigameRewardScreenView(ContainerNode node,
            Monosyne.Content.IHierarchicContentManager contentManager,
            IWebImageLoader webImageLoader
            ) : base(node, contentManager)
        {
            // _collectBtn must already be set by InitializeComponents here, or this throws;
            // Dispose removes the same handler.
            _collectBtn.Clicked += OnCollectClicked;
        }

        public void CloseView()
        {
            DoClose(Monosyne.Unit.Nothing);
        }
        
        /// <summary>
        /// Moves the given item view under itemHolder, then switches it to its reward look.
        /// </summary>
        public void SetupReward(WhammyMinigameMainScreenItemView rewardView)
        {
            _itemHolder.AddChild(rewardView);
            rewardView.SetRewardState();
        }

        private void OnCollectClicked()
        {
            // The button is disabled before the event is raised, so a second click can't raise
            // CollectClicked twice.
            _collectBtn.Disabled = true;    
            CollectClicked();
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                _collectBtn.Clicked -= OnCollectClicked;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Replaces the base back-button handling with no action.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        public void CollectBtn_Up()
        {
            // Drives the button's state machine; "dis" is posted the same way below.
            _collectBtn.PostStateMachineEvent("up");
        }

        public void CollectBtn_Dis()
        {
            _collectBtn.PostStateMachineEvent("dis");
        }

        protected override void InitializeComponents()
        {
            this._itemHolder = this._sceneObject.FindById<ContainerNode>("itemHolder");
            this._collectBtn = this._sceneObject.FindById<global::Monosyne.Scene.V3.Widgets.ButtonNode>("collectBtn");
            this._amazing = this._sceneObject.FindById<global::Monosyne.Scene.V3.BitmapTextNode>("amazing");
            this._coinsBounds = this._sceneObject.FindById<global::Monosyne.Scene.V3.ControlNode>("CoinsBounds");
            // collectBtnTxt is searched inside the collect button, not the whole scene, so
            // _collectBtn must be found first.
            this._collectBtnTxt = ((global::Monosyne.Scene.V3.AbstractNode)this._collectBtn).FindById<global::Monosyne.Scene.V3.BitmapTextNode>("collectBtnTxt");
            base.InitializeComponents();
        }
    }
}
