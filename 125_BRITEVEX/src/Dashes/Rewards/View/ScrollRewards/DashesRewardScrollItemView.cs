/*
 * One cell of the reward scroll table. The table binding calls SetData with a model, and the icon
 * factory calls AddSku with an icon. Whichever call comes second applies the model to the icon
 * through UpdateSkuIcon, so either order works. Size comes from the RewardItem bounds, and the
 * Disposing event fires before base disposal.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.CommonViews.Scroll;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.Dashes.Rewards.View.ScrollRewards
{
	[SceneResource("Dashes/Arena/sceneScrollItemReward.object")]
	public class DashesRewardScrollItemView : ScrollItemNode, IDataView<SkuModel>, ISkuOwner, IPresenterView
	{
		private ISkuIcon _skuIcon;
		private SkuModel _model;

		public ControlNode _rewardItem;
		public ContainerNode _skuIconContainer;
		public BitmapTextNode _prizeTxt;

		/// <summary>
		/// Starts with an empty handler so Dispose can raise it without a null check.
		/// </summary>
		public event Action Disposing = () => { };

		public DashesRewardScrollItemView(ContainerNode rootNode, IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{
		}

		#region ScrollItemNode

		/// <summary>
		/// The table sizes each row from the RewardItem node's bounding rectangle.
		/// </summary>
		public override Size ItemSize => _rewardItem.BoundingRect.Size();

		#endregion 

		#region ISkuOwner

		public bool IsSupportText => true;

		public void SetText(string description)
		{
			_prizeTxt.TextRenderer.Text = description;
		}

		public void AddSku(ISkuIcon skuIcon)
		{
			_skuIcon = skuIcon;
			_skuIconContainer.AddChild(skuIcon.Icon);
			UpdateSkuIcon();
		}

		#endregion

		public void SetData(SkuModel model, int tag)
		{
			_model = model;
			UpdateSkuIcon();
		}

		private void UpdateSkuIcon()
		{
			// Needs both values; whichever of AddSku or SetData arrives second triggers SetModel.
			if (_skuIcon != null && _model != null)
			{
				_skuIcon.SetModel(_model);
			}
		}

		public override void Dispose()
		{
			// Subscribers hear about disposal before the base node is disposed.
			Disposing();
			base.Dispose();
		}

		protected override void InitializeComponents()
		{
			// PrizeTxt and SkuIconContainer are looked up inside RewardItem, so the scene must
			// nest them there.
			_rewardItem = _sceneObject.FindById<ControlNode>("RewardItem");
			_skuIconContainer = _rewardItem.FindById<ContainerNode>("SkuIconContainer");
			_prizeTxt = _rewardItem.FindById<BitmapTextNode>("PrizeTxt");

			base.InitializeComponents();
		}
	}
}
