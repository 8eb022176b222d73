/*
 * Shows one reward icon on the saga map as an SKU owner. The SKU icon node is attached into the
 * scene's icon container. It receives the reward model once both the icon and the model have
 * arrived, in either order. The caller sets position, angle and draw order. Show and Hide post
 * state machine events to the reward container.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.View.Interface;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.Saga.View.World
{
	[SceneResource("Saga/World/sceneReward.object", ScreenConstructor.Base, SceneVersion.Version3)]
	public class SagaWorldRewardView : UIControlV3, ISagaSkuReward, ISkuOwner
	{
		private ISkuIcon _icon;
		private SkuModel _reward;

		public ControlNode _rewardItem;
		public ControlNode _itemRewards;
		public ContainerNode _skuIconContainer;

		public SagaWorldRewardView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
		}

		/// <summary>
		/// Text is not supported here: IsSupportText is false and SetText ignores its argument.
		/// </summary>
		public bool IsSupportText
		{
			get { return false; }
		}

		public void AddSku(ISkuIcon skuIcon)
		{
			_icon = skuIcon;
			_skuIconContainer.AddChild(skuIcon.Icon);
			UpdateState();
		}

		public void SetText(string description)
		{
		}

		public void UpdateIcon(SkuModel reward)
		{
			_reward = reward;
			UpdateState();
		}

		public void SetPosition(Vector2D position)
		{
			TransformModel.Position = position;
		}

		public void SetAngle(float angle)
		{
			TransformModel.Angle = angle;
		}

		public void SetDrawOrder(int order)
		{
			DrawOrder = order;
		}

		/// <summary>
		/// Runs after both AddSku and UpdateIcon and applies the model only once both are set. A
		/// later UpdateIcon re-applies the new model to the same icon.
		/// </summary>
		private void UpdateState()
		{
			if (_icon != null && _reward != null)
			{
				_icon.SetModel(_reward);
			}
		}

		public void Hide()
		{
			ItemRewards_Default();
		}

		public void Show()
		{
			ItemRewards_ShowItemReward();
		}

		public void ItemRewards_Default()
		{
			_itemRewards.PostStateMachineEvent("default");
		}

		public void ItemRewards_ShowItemReward()
		{
			_itemRewards.PostStateMachineEvent("showItemReward");
		}

		public void ItemRewards_IdleItemReward()
		{
			_itemRewards.PostStateMachineEvent("idleItemReward");
		}

		protected override void InitializeComponents()
		{
			_rewardItem = _sceneObject.FindById<ControlNode>("RewardItem");
			_itemRewards = _rewardItem.FindById<ControlNode>("ItemRewards");
			_skuIconContainer = _itemRewards.FindById<ContainerNode>("SkuIconContainer");
			base.InitializeComponents();
		}


	}
}
