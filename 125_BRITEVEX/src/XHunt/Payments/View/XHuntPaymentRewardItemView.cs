/*
 * A single row of the payment rewards scroll, loaded from a scene resource. InitializeComponents
 * finds the scene nodes by id. The constructor then adds two sprite nodes under the placeholders
 * it found, so those lookups must have run before the constructor body. SetData binds one reward
 * view model. It puts the indicator back to locked, sets the background and milestone sprites and
 * texts, and swaps the reward icon node. The remaining public methods post named events to the
 * state machines of the indicator and the two collect buttons.
 */
using ContentSystem.Scenes;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView.V3;
using SF.Common.UI.ModelView;
using SF.Common.View.Sprite;
using BRITEVEX.XHunt.Payments.Model;

namespace BRITEVEX.XHunt.Payments.View
{
    [SceneResource("XHunt/Arena/Items/scenePurchaseItem.object", ScreenConstructor.Framework, SceneVersion.V3)]
    public class XHuntPaymentRewardItemView : ScrollItemNode, IDataView<XHuntPaymentRewardViewModel>
    {
        private readonly Game _game;
        /// <summary>
        /// Sprite node for the row background, placed under _bgPlaceholder. SetData changes its
        /// sheet on each bind.
        /// </summary>
        private readonly SpriteFrameSheetReferenceNode _backgroundNode;
        /// <summary>
        /// Sprite node for the milestone dot, placed under _dotHolder.
        /// </summary>
        private readonly SpriteFrameSheetReferenceNode _dotBackgroundNode;
        /// <summary>
        /// The model bound most recently. It is kept so that the next SetData can detach that
        /// model's icon before it attaches the new one.
        /// </summary>
        private XHuntPaymentRewardViewModel _boundModel;

        /// <summary>
        /// These public fields stay null until InitializeComponents assigns them from the scene.
        /// </summary>
        public ControlNode _bgPlaceholder;
        public ControlNode _rewardsFreePlaceholder;
        public BitmapTextNode _rewardsPrizeFreeTxt;
        public ControlNode _indItem;
        public ControlNode _dotHolder;
        public BitmapTextNode _dotTxt;
        public ButtonNode _collectBtn;
        public ButtonNode _collectTwoBtn;

        public BitmapTextNode _collectBtntxtCollect;
        public BitmapTextNode _collectTwoBtntxtCollect;

        public XHuntPaymentRewardItemView(ContainerNode rootNode, [NotNull] IHierarchicContentManager contentManager, Game game)
        : base(rootNode, contentManager)
        {
            _game = game;

            _backgroundNode = new SpriteFrameSheetReferenceNode(game);
            _dotBackgroundNode = new SpriteFrameSheetReferenceNode(game);

            _dotHolder.AddChild(_dotBackgroundNode);
            _bgPlaceholder.AddChild(_backgroundNode);

        }

        public void SetData(XHuntPaymentRewardViewModel model, int tag)
        {
            // Every bind starts from the locked indicator state, so a reused row does not keep the
            // state of the model it showed before.
            IndItem_Locked();
            _backgroundNode.SetSpriteFrameSheet(model.PrizeBackground);
            _rewardsPrizeFreeTxt.TextRenderer.Text = model.Data.Text;

            // Only the icon of the previous model is detached. On the first bind, or when that
            // model had no icon, nothing is removed.
            if (_boundModel != null && _boundModel.Data.Icon != null)
            {
                _rewardsFreePlaceholder.RemoveChild(_boundModel.Data.Icon);
            }
            _boundModel = model;

            if (model.Data.Icon != null)
            {
                var frameSize = _rewardsFreePlaceholder.BoundingRect;
                var spriteSize = model.Data.Icon.BoundingRect;
                // The larger of the two ratios scales the icon to cover the placeholder, so it can
                // stick out in the other direction. For example, a 100×50 placeholder and a 50×50
                // icon give ratios 2 and 1, so the scale is 2 and the icon becomes 100×100.
                float scale = System.Math.Max(frameSize.Width /(float)spriteSize.Width, frameSize.Height/ (float) spriteSize.Height);
                
                // The icon node comes from the model and is added on each bind; the icon of the
                // previously bound row is removed above.
                _rewardsFreePlaceholder.AddChild(model.Data.Icon);
                model.Data.Icon.TransformModel.Scale = new Vector2D(scale, scale);
            }

            // The milestone number is shown as plain integer text in the dot.
            _dotTxt.TextRenderer.Text = model.MilestoneNumber.ToString();
            _dotBackgroundNode.SetSpriteFrameSheet(model.MilestoneBackground);
        }
    
        /// <summary>
        /// Each indicator method posts one fixed event name to _indItem. What happens then depends
        /// on the scene's state machine.
        /// </summary>
        public void IndItem_Hide()
        {
            _indItem.PostStateMachineEvent("hide");
        }
        public void IndItem_Unlocked()
        {
            _indItem.PostStateMachineEvent("unlocked");
        }
        public void IndItem_Locked()
        {
            _indItem.PostStateMachineEvent("locked");
        }
        public void IndItem_UnlockAnim()
        {
            _indItem.PostStateMachineEvent("unlockAnim");
        }
        public void IndItem_Collect()
        {
            _indItem.PostStateMachineEvent("collect");
        }
        public void IndItem_Collect2()
        {
            _indItem.PostStateMachineEvent("collect2");
        }
        /// <summary>
        /// The collect button methods post hover, up and disabled events to _collectBtn, and the
        /// methods after them do the same for _collectTwoBtn.
        /// </summary>
        public void CollectBtn_NoSoundHover()
        {
            _collectBtn.PostStateMachineEvent("noSoundHover");
        }
        public void CollectBtn_YesSoundHover()
        {
            _collectBtn.PostStateMachineEvent("yesSoundHover");
        }
        public void CollectBtn_Up()
        {
            _collectBtn.PostStateMachineEvent("up");
        }
        public void CollectBtn_Dis()
        {
            _collectBtn.PostStateMachineEvent("dis");
        }
        public void CollectTwoBtn_NoSoundHover()
        {
            _collectTwoBtn.PostStateMachineEvent("noSoundHover");
        }
        public void CollectTwoBtn_YesSoundHover()
        {
            _collectTwoBtn.PostStateMachineEvent("yesSoundHover");
        }
        public void CollectTwoBtn_Up()
        {
            _collectTwoBtn.PostStateMachineEvent("up");
        }
        public void CollectTwoBtn_Dis()
        {
            _collectTwoBtn.PostStateMachineEvent("dis");
        }

		/// <summary>
		/// Both buttons are looked up under _indItem, and each txtCollect text is looked up inside
		/// its own button, so the same id resolves to two different nodes. The base implementation
		/// runs after the fields are assigned.
		/// </summary>
		protected override void InitializeComponents()
		{
			_bgPlaceholder = _sceneObject.FindById<ControlNode>("BgPlaceholder");
			_rewardsFreePlaceholder = _sceneObject.FindById<ControlNode>("rewardsFreePlaceholder");
			_rewardsPrizeFreeTxt = _sceneObject.FindById<BitmapTextNode>("rewardsPrizeFreeTxt");
			_indItem = _sceneObject.FindById<ControlNode>("indItem");
			_dotHolder = _sceneObject.FindById<ControlNode>("dotHolder");
			_dotTxt = _sceneObject.FindById<BitmapTextNode>("dotTxt");
			_collectBtn = _indItem.FindById<ButtonNode>("collectBtn");
			_collectTwoBtn = _indItem.FindById<ButtonNode>("collectTwoBtn");
			_collectBtntxtCollect = _collectBtn.FindById<BitmapTextNode>("txtCollect");
			_collectTwoBtntxtCollect = _collectTwoBtn.FindById<BitmapTextNode>("txtCollect");
			base.InitializeComponents();
		}
	}
}
