/*
 * A scene-backed reward item for the collect popup. InitializeComponents looks up its nodes by id
 * along the RewardItem, ItemRewards and Icon hierarchy before the base initializes. Show and Hide
 * post state machine events to the ItemRewards node. As an ISkuOwner, it receives SKU icons into
 * SkuIconContainer and description text into PrizeTxt.
 */
using SF.Common.UI;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.Dashes.Common.View.Collect;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.Dashes.Rewards.View
{
	[SceneResource("Dashes/RewardsPopup/sceneItemReward.object")]
	public class DashesRewardItemView : DashesViewBase, BRITEVEX.Dashes.Common.View.Collect.IDashesRewardItemView, ISkuOwner
	{
		public ControlNode _rewardItem;
		public ControlNode _itemRewards;
		public ContainerNode _icon;
		public SpriteNode _backgroundItem;
		public ContainerNode _skuIconContainer;
		public BitmapTextNode _prizeTxt;

		public DashesRewardItemView(ContainerNode rootNode, IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{
			// Starts with empty prize text, so an item that never gets a description shows none.
			SetText(string.Empty);
		}

		/// <summary>
		/// Exposes the item itself as the node that the popup presenter adds to its icon container.
		/// </summary>
		public ContainerNode View => this;

		public void SetPositionX(int positionX)
		{
			// Only the horizontal position changes; Y is left as the scene set it.
			_sceneObject.TransformModel.PositionX = positionX;
		}

		public void Show()
		{
			ItemRewards_ShowItemReward();
		}

		public void Hide()
		{
			ItemRewards_HideItemReward();
		}

		#region ISkuOwner

		public bool IsSupportText => true;

		public void SetText(string description)
		{
			_prizeTxt.TextRenderer.Text = description;
		}

		public void AddSku(ISkuIcon skuIcon)
		{
			// Each call adds another icon, so several SKUs stack in the same container.
			_skuIconContainer.AddChild(skuIcon.Icon);
		}

		#endregion

		#region State machine methods

		/// <summary>
		/// These event names are posted to the ItemRewards node's state machine.
		/// </summary>
		public void ItemRewards_Default()
			=> _itemRewards.PostStateMachineEvent("default");

		public void ItemRewards_ShowItemReward()
			=> _itemRewards.PostStateMachineEvent("showItemReward");

		public void ItemRewards_IdleItemReward()
			=> _itemRewards.PostStateMachineEvent("idleItemReward");

		public void ItemRewards_HideItemReward()
			=> _itemRewards.PostStateMachineEvent("hideItemReward");

		public void ItemRewards_StaticItemReward()
			=> _itemRewards.PostStateMachineEvent("staticItemReward");

		#endregion

		protected override void InitializeComponents()
		{
			// Each lookup searches inside the node found just before it, so the ids must match
			// this nesting in the scene.
			_rewardItem = _sceneObject.FindById<ControlNode>("RewardItem");
			_itemRewards = _rewardItem.FindById<ControlNode>("ItemRewards");
			_icon = _itemRewards.FindById<ContainerNode>("Icon");
			_backgroundItem = _icon.FindById<SpriteNode>("BackgroundItem");
			_skuIconContainer = _icon.FindById<ContainerNode>("SkuIconContainer");
			_prizeTxt = _icon.FindById<BitmapTextNode>("PrizeTxt");
			
			// The base runs after every field is resolved.
			base.InitializeComponents();
		}
	}
}
