/*
 * Represents one reward entry in the star-streak info popup. It holds an SKU icon stretched to
 * fill SkuIconContainer, a prize label, and a state machine that Show puts into its idle state.
 * TurnOffText hides the label and sets IsSupportText, which starts out true, to false, so owners
 * can tell the text is gone.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.Saga.View.Popup
{
	[SceneResource("Saga/StarStreak/InfoPopup/sceneItemRewards.object", ScreenConstructor.ViewByType, SceneVersion.Unknown)]
	public class SagaStreakInfoPopupRewardItemView : SagaViewBase, ISkuOwner
	{
		private bool _isSupportText = true;
		public ControlNode _rewardItem;
		public ControlNode _itemRewards;
		public ContainerNode _skuIconContainer;
		public BitmapTextNode _prizeTxt;

		public bool IsSupportText => _isSupportText;

		public ContainerNode View => this;

		public SagaStreakInfoPopupRewardItemView(ContainerNode rootNode, IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{
		}

		/// <summary>
		/// Each axis is scaled on its own so the icon's bounding rect matches the container's,
		/// which may change its aspect ratio; a 100x80 container and a 50x50 icon give ScaleX 2 and
		/// ScaleY 1.6. A zero-sized icon makes the float division give infinity or NaN.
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

		public void Show()
		{
			ItemRewards_IdleItemReward();
		}

		public void TurnOffText()
		{
			_isSupportText = false;
			_prizeTxt.Hidden = true;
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
