/*
 * Reward cell that shows one SKU icon with an optional prize text. SetText picks the withText or
 * withoutText layout by posting a state-machine event to the sizeReward node. GetItemWidth reports
 * the width of the matching layout container, so a caller can place several cells in a row with
 * SetPositionX. AddSku replaces whatever icon the container held.
 */
using SF.Common.UI;
using BRITEVEX.ClansMascot.Character.ItemList.Model;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.SkuHandler.API.View;
using Linq.Extras;

namespace BRITEVEX.ClansMascot.Character.ItemList.View
{
	[SceneResource( "ClansMascot/Items/sceneItemReward.object", ScreenConstructor.Extended, ContentSystem.Scenes.SceneVersion.mobile )]
	public class ClansMascotItemRewardView : UIControlV3, SkuHandler.API.View.ISkuOwner
	{
		public ControlNode _rewardItem;
		public ControlNode _sizeReward;
		public ControlNode _itemRewards;
		public ContainerNode _withText;
		public ContainerNode _withoutText;
		public ContainerNode _icon;
		public ContainerNode _skuIconContainer;
		public BitmapTextNode _prizeTxt;

		public ClansMascotItemRewardView( ContainerNode rootNode, IHierarchicContentManager contentManager ) : base( rootNode, contentManager )
		{
		}

		/// <summary>
		/// Always true, which tells the SKU handler that this owner accepts a description through
		/// SetText.
		/// </summary>
		public bool IsSupportText => true;

		public void SetText( string description )
		{
			// Null or empty text clears the label and switches to the text-free layout. Otherwise
			// the layout switches first and then the text is set. GetItemWidth reads this label,
			// so it should be called after SetText.
			if ( description.IsNullOrEmpty() )
			{
				_prizeTxt.TextRenderer.Text = string.Empty;
				SizeReward_WithoutText();
			}
			else
			{
				SizeReward_WithText();
				_prizeTxt.TextRenderer.Text = description;
			}
		}

		public void AddSku( ISkuIcon skuIcon )
		{
			// Clearing first keeps at most one icon in the container when AddSku is called more
			// than once.
			_skuIconContainer.RemoveAllChildren();
			_skuIconContainer.AddChild( skuIcon.Icon );
		}

		public int GetItemWidth()
		{
			// The width follows the current label text, not the posted state. For example, after
			// SetText with an empty string this returns the withoutText container's width.
			if ( !_prizeTxt.TextRenderer.Text.IsNullOrEmpty() )
				return _withText.BoundingRect.Width;

			return _withoutText.BoundingRect.Width;
		}

		public void SetPositionX( int positionX )
		{
			_sceneObject.TransformModel.PositionX = positionX;
		}

		//StateMachine
		public void SizeReward_WithText()
		{
			_sizeReward.PostStateMachineEvent( "withText" );
		}

		public void SizeReward_WithoutText()
		{
			_sizeReward.PostStateMachineEvent( "withoutText" );
		}

		protected override void InitializeComponents()
		{
			// Each lookup searches inside the node found just before it, so these assignments must
			// stay in this order.
			_rewardItem = _sceneObject.FindById<ControlNode>( "RewardItem" );
			_sizeReward = _rewardItem.FindById<ControlNode>( "sizeReward" );
			_itemRewards = _rewardItem.FindById<ControlNode>( "ItemRewards" );
			_withText = _sizeReward.FindById<ContainerNode>( "withText" );
			_withoutText = _sizeReward.FindById<ContainerNode>( "withoutText" );
			_icon = _itemRewards.FindById<ContainerNode>( "Icon" );
			_skuIconContainer = _icon.FindById<ContainerNode>( "SkuIconContainer" );
			_prizeTxt = _icon.FindById<BitmapTextNode>( "PrizeTxt" );
			base.InitializeComponents();
		}
	}
}
