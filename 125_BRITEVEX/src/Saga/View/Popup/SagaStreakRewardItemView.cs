/*
 * Represents one reward entry in the star-streak rewards popup, with an SKU icon stretched to fill
 * SkuIconContainer and a prize label whose text is always reported as supported. SetPositionX
 * moves the root scene object horizontally, and Show puts ItemRewards into its idle state.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Saga.View.CollectReward;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.Saga.View.Popup
{
	[SceneResource("Saga/StarStreak/RewardsPopup/sceneItemRewards.object", ScreenConstructor.ViewByType, SceneVersion.Unknown)]
	public class SagaStreakRewardItemView : SagaViewBase, ISagaRewardItemView, ISkuOwner
	{
		public ControlNode _rewardItem;
		public ControlNode _itemRewards;
		public ContainerNode _skuIconContainer;
		public BitmapTextNode _prizeTxt;

		public bool IsSupportText => true;

		public ContainerNode View => this;

		public SagaStreakRewardItemView(ContainerNode rootNode, IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{
		}

		/// <summary>
		/// Scales each axis separately so the icon fills the container; for example, a 120x60
		/// container over a 40x40 icon gives ScaleX 3 and ScaleY 1.5. The bounding rects are read
		/// after the icon has been added.
		/// </summary>
		public void AddSku(ISkuIcon skuIcon)
		{
			_skuIconContainer.AddChild(skuIcon.Icon);
			float scaleX = (float)_skuIconContainer.BoundingRect.Width / (float)skuIcon.Icon.BoundingRect.Width;
			float scaleY = (float)_skuIconContainer.BoundingRect.Height / (float)skuIcon.Icon.BoundingRect.Height;
			skuIcon.Icon.TransformModel.ScaleX = scaleX;
			skuIcon.Icon.TransformModel.ScaleY = scaleY;
		}

		public void SetText(string description)
		{
			_prizeTxt.TextRenderer.Text = description;
		}

		/// <summary>
		/// The value is assigned to PositionX on the root scene object, so the whole item moves,
		/// not just the icon.
		/// </summary>
		public void SetPositionX(int positionX)
		{
			_sceneObject.TransformModel.PositionX = positionX;
		}

		public void Show()
		{
			ItemRewards_IdleItemReward();
		}

		public void ItemRewards_Default()
		{
			_itemRewards.PostStateMachineEvent("default");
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
			_prizeTxt = _itemRewards.FindById<BitmapTextNode>("PrizeTxt");
			base.InitializeComponents();
		}
	}
}
