/*
 * One reward entry in the collect-reward popup, built from its scene asset. It offers itself as
 * the container node to place, receives a sku icon that it stretches to fill SkuIconContainer, and
 * sets its prize text from a description. Show plays its idle state. InitializeComponents finds
 * each scene node by id under the node found before it, and the other members use those fields, so
 * they depend on it having run.
 */
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.Saga.View.CollectReward
{
	[SceneResource("Saga/RewardsPopup/sceneItemRewards.object")]
	public class SagaRewardItemView : SagaViewBase, ISagaRewardItemView
	{
		public SagaRewardItemView(ContainerNode rootNode, IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{
		}

		/// <summary>
		/// Always true, so a caller may send this view a description through SetText.
		/// </summary>
		public bool IsSupportText
		{
			get { return true; }
		}

		public ContainerNode View
		{
			get { return this; }
		}

		public void AddSku(ISkuIcon skuIcon)
		{
			_skuIconContainer.AddChild(skuIcon.Icon);
			// Each axis is scaled on its own so the icon's box matches the container's box. For
			// example, a container 200 wide with a 100 wide icon gives ScaleX 2, and if it is 100
			// high with a 50 high icon, ScaleY is also 2. When the two ratios differ, the icon is
			// stretched unevenly.
			var scaleProportionX = (float)_skuIconContainer.BoundingRect.Width / skuIcon.Icon.BoundingRect.Width;
			var scaleProportionY = (float)_skuIconContainer.BoundingRect.Height / skuIcon.Icon.BoundingRect.Height;
			skuIcon.Icon.TransformModel.ScaleX = scaleProportionX;
			skuIcon.Icon.TransformModel.ScaleY = scaleProportionY;
		}

		public void SetText(string description)
		{
			_prizeTxt.TextRenderer.Text = description;
		}

		public void SetPositionX(int positionX)
		{
			// Only the X position of the scene object is set; the Y position is left as it was.
			_sceneObject.TransformModel.PositionX = positionX;
		}

		public void Show()
		{
			// Showing means posting the idleItemReward state; the default state is not posted by
			// anything in this class.
			ItemRewards_IdleItemReward();
		}

		#region Auto-generated
		#region SceneAccess

		/*
		Auto-generated accessors for sceneItemRewards.scene

		AssetID : Saga/RewardsPopup/sceneItemRewards.object
		*/

		/// <summary>
		/// Performs actions specified for state 'default'
		/// </summary>
		public void ItemRewards_Default()
		{
			_itemRewards.PostStateMachineEvent("default");
		}

		/// <summary>
		/// Performs actions specified for state 'idleItemReward'
		/// </summary>
		public void ItemRewards_IdleItemReward()
		{
			_itemRewards.PostStateMachineEvent("idleItemReward");
		}

		#endregion // SceneAccess

		#region Component Loading

		public ControlNode _rewardItem;
		public ControlNode _itemRewards;
		public ContainerNode _skuIconContainer;
		public BitmapTextNode _prizeTxt;

		protected override void InitializeComponents()
		{
			_rewardItem = _sceneObject.FindById<ControlNode>("RewardItem");
			_itemRewards = _rewardItem.FindById<ControlNode>("ItemRewards");
			_skuIconContainer = _itemRewards.FindById<ContainerNode>("SkuIconContainer");
			_prizeTxt = _itemRewards.FindById<BitmapTextNode>("PrizeTxt");
			base.InitializeComponents();
		}

		#endregion // Component Loading
		#endregion // Auto-generated
	}
}
