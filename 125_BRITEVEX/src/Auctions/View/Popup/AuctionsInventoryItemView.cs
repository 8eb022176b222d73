/*
 * Drives one inventory slot inside an auction popup scene by looking up named scene nodes, writing
 * item-name and rarity text into them, tinting the style text, and posting named events to the
 * slot, base, VIP and sound state machines. A rarity is chosen through RarityStates, which maps a
 * rarity number to a setter that records the slot state name and posts it, while ChangeBackground
 * switches to the dynamic slot instead. SetCollectedState replays the recorded name on the item
 * slot, so the last rarity or background call decides which slot it shows. Disposing is raised
 * before base disposal.
 */
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext.Utils;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Animations;
using Monosyne.Scene.V3.Widgets;
using System;
using System.Collections.Generic;
using System.IO;
using Monosyne;
using Monosyne.Ext;
using SF.Common;
using SF.Common.UI;
using SF.Common.View.Customization;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Tools;
using Monosyne.Events;
using Monosyne.Scene.V3.Interactions;
using Monosyne.Scene.V3.Events;

namespace BRITEVEX.Auctions.View.Popup
{
	[SceneResource("Auction/Popups/Inventory/sceneInventoryItem.object", ScreenConstructor.V3Blades, SceneVersion.V3)]
	public class AuctionsInventoryItemView :
		UIControlV3, IAuctionInventoryItem, IAuctionsItem, IPresenterView
	{
		/// <summary>
		/// Last slot state chosen by a rarity or dynamic setter and replayed by SetCollectedState;
		/// it starts as "commonSlot", so collecting before any setter still sends a state name.
		/// </summary>
		private string _rarityStateName = "commonSlot";

		/// <summary>
		/// Holds only keys 1 to 4, so the indexer throws KeyNotFoundException for any other rarity
		/// number, such as 0 or 5.
		/// </summary>
		private readonly Dictionary<int, Action> _rarityStates;

		public Dictionary<int, Action> RarityStates => _rarityStates;
		/// <summary>
		/// Starting with an empty delegate lets Dispose call Invoke with no null check, even when
		/// nothing has subscribed.
		/// </summary>
		public event Action Disposing = delegate { };


		#region public_component data members

		public ControlNode _itemInventory;
		public ControlNode _inventoryLandingSound;
		public ControlNode _itemBase;
		public ControlNode _itemSlot;
		public ControlNode _vipContainer;
		public ContainerNode _items;
		public ColorCorrectionNode _rarity_style_color;
		public ColorCorrectionNode _itemNamestyle;
		public ColorCorrectionNode _rarity_main_color;
		public ColorCorrectionNode _itemNameColor;
		public ContainerNode _rarity_names;
		public ContainerNode _dynamicSlotContainer;
		public BitmapTextNode _rarityStyleTxt;
		public BitmapTextNode _rarityMainTxt;
		public BitmapTextNode _txtRarityName_1;
		public BitmapTextNode _txtRarityName_2;
		public BitmapTextNode _txtRarityName_3;
		public BitmapTextNode _txtRarityName_4;
		public MultilineBitmapTextNode _itemNamestyleitemNameTxt;
		public MultilineBitmapTextNode _itemNameColoritemNameTxt;

		#endregion public_component data members

		/// <summary>
		/// Only the rarity map is built here; the node fields stay null until InitializeComponents
		/// runs.
		/// </summary>
		public AuctionsInventoryItemView( ContainerNode rootNode, IHierarchicContentManager contentManager ) : base( rootNode, contentManager )
		{
			_rarityStates = new Dictionary<int, Action>
			{
				{ 1, SetCommonState },
				{ 2, SetRareState },
				{ 3, SetEpicState },
				{ 4, SetLegendaryState }
			};
		}

		public void SetItemNameText( string name )
		{
			// Both name nodes get the same text, with every space turned into CRLF so each word
			// gets its own line, e.g. "Gold Ring" becomes "Gold\r\nRing"; a null name throws on
			// Replace.
			_itemNamestyleitemNameTxt.TextRenderer.Text = _itemNameColoritemNameTxt.TextRenderer.Text = name.Replace( " ", "\r\n" );
		}

		public void ChangeBackground( Stream bg )
		{
			// The dynamic state is chosen before the image is added, and it overwrites
			// _rarityStateName with "dynamicSlot", so a later SetCollectedState replays the
			// dynamic slot rather than the rarity slot.
			SetDynamicState();
			bg.AddCustomImage( _dynamicSlotContainer );
		}

		public void SetItemImage( Stream image)
		{
			image.AddCustomImage( _items );
		}

		public void SetRarityName( string rarityName )
		{
			_rarityMainTxt.TextRenderer.Text = _rarityStyleTxt.TextRenderer.Text = rarityName;
		}

		public void SetStaticRarityName( int rarity )
		{
			// The id is built from the number, e.g. rarity 3 gives "txtRarityName_3", and that
			// label's scene text is copied into both rarity text nodes; if no node has that id,
			// the texts stay unchanged.
			var textNode = _rarity_names.FindById<BitmapTextNode>( $"txtRarityName_{rarity}" );
			if ( textNode != null )
			{
				_rarityStyleTxt.TextRenderer.Text = _rarityMainTxt.TextRenderer.Text = textNode.GetVisualText();
			}
		}

		public void SetRarityColor( Color color )
		{
			var auctionItemNameStyleCorrection       = _itemNamestyle.ColorCorrectionModel;
			var auctionRarityNameStyleCorrection = _rarity_style_color.ColorCorrectionModel;

			// Only the two style nodes get the offset, while _rarity_main_color and _itemNameColor
			// keep their own correction; one ColorF is built and assigned to both.
			var colorF = new ColorF(color);
			auctionRarityNameStyleCorrection.ColorOffset = colorF;
			auctionItemNameStyleCorrection.ColorOffset       = colorF;
		}

		public void SetVipIndication( float extraMultiplierPercentage )
		{
			VipContainer_ShowVIP();
		}

		public void HideVipIndication()
		{
			VipContainer_EmptyVIP();
		}

		private void SetCommonState()
		{
			_rarityStateName = "commonSlot";
			ItemSlot_CommonSlot();
		}

		private void SetRareState()
		{
			_rarityStateName = "rareSlot";
			ItemSlot_RareSlot();
		}

		private void SetEpicState()
		{
			_rarityStateName = "epicSlot";
			ItemSlot_EpicSlot();
		}

		private void SetLegendaryState()
		{
			_rarityStateName = "legendarySlot";
			ItemSlot_LegendarySlot();
		}

		private void SetDynamicState()
		{
			_rarityStateName = "dynamicSlot";
			ItemSlot_DynamicSlot();
		}

		/// <summary>
		/// Posts emptySlot without touching _rarityStateName, so a later SetCollectedState still
		/// restores the rarity or dynamic slot chosen before.
		/// </summary>
		public void SetLockedState()
		{
			ItemSlot_EmptySlot();
		}

		/// <summary>
		/// Explicit interface implementation, so it is reachable only through
		/// IAuctionInventoryItem; it empties the slot and then hides the item base.
		/// </summary>
		void IAuctionInventoryItem.SetHiddenState()
		{
			SetLockedState();
			ItemBase_HiddenItemBase();
		}

		public void Show()
		{
			ItemInventory_ShowItemInventory();
		}

		public void SetCollectedState()
		{
			// Unlike the helper methods, this sends a ParamEvent carrying the recorded state name,
			// and then it starts the base animation and the landing sound.
			_itemSlot.StateMachine.SendEvent( new ParamEvent<string>( _rarityStateName ) );
			ItemBase_AnimatedItemBase();
			InventoryLandingSound_Play();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// Raised only when disposing is true and before base.Dispose runs, so
				// finalizer-path disposal never notifies subscribers.
				Disposing.Invoke();
			}
			base.Dispose( disposing );
		}
		#region public_state_machines

		//StateMachine:itemInventory
		public void ItemInventory_DefaultItemInventory() => _itemInventory.PostStateMachineEvent( "defaultItemInventory" );

		/// <summary>
		/// Each helper posts a fixed event name to one node's state machine, and that name has to
		/// match an event defined in the scene for the node to react.
		/// </summary>
		public void ItemInventory_ShowItemInventory() => _itemInventory.PostStateMachineEvent( "showItemInventory" );

		public void ItemInventory_IdleItemInventory() => _itemInventory.PostStateMachineEvent( "idleItemInventory" );

		//StateMachine:itemBase
		public void ItemBase_DefaultItemBase() => _itemBase.PostStateMachineEvent( "defaultItemBase" );

		public void ItemBase_HiddenItemBase() => _itemBase.PostStateMachineEvent( "hiddenItemBase" );

		public void ItemBase_AnimatedItemBase() => _itemBase.PostStateMachineEvent( "animatedItemBase" );

		//StateMachine:itemSlot
		public void ItemSlot_CommonSlot() => _itemSlot.PostStateMachineEvent( "commonSlot" );

		public void ItemSlot_RareSlot() => _itemSlot.PostStateMachineEvent( "rareSlot" );

		public void ItemSlot_EpicSlot() => _itemSlot.PostStateMachineEvent( "epicSlot" );

		public void ItemSlot_LegendarySlot() => _itemSlot.PostStateMachineEvent( "legendarySlot" );

		public void ItemSlot_EmptySlot() => _itemSlot.PostStateMachineEvent( "emptySlot" );

		public void ItemSlot_DynamicSlot() => _itemSlot.PostStateMachineEvent( "dynamicSlot" );

		//StateMachine:vipContainer
		public void VipContainer_EmptyVIP() => _vipContainer.PostStateMachineEvent( "emptyVIP" );

		public void VipContainer_ShowVIP() => _vipContainer.PostStateMachineEvent( "showVIP" );

		//StateMachine:inventoryLandingSound
		public void InventoryLandingSound_Off() => _inventoryLandingSound.PostStateMachineEvent( "off" );

		public void InventoryLandingSound_Play() => _inventoryLandingSound.PostStateMachineEvent( "play" );

		#endregion public_state_machines

		#region private_methods

		/// <summary>
		/// Lookups go down the hierarchy: itemBase is found inside itemInventory, itemSlot inside
		/// itemBase, and dynamicSlotContainer inside itemSlot, so a parent must be assigned before
		/// its children are searched. The two "itemNameTxt" nodes share an id and are told apart
		/// only by searching under different parents. base.InitializeComponents runs last, after
		/// every field is set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_itemInventory = _sceneObject.FindById<ControlNode>("itemInventory");
			_inventoryLandingSound = _sceneObject.FindById<ControlNode>("inventoryLandingSound");
			_itemBase = _itemInventory.FindById<ControlNode>("itemBase");
			_itemSlot = _itemBase.FindById<ControlNode>("itemSlot");
			_vipContainer = _itemBase.FindById<ControlNode>("vipContainer");
			_items = _itemBase.FindById<ContainerNode>("items");
			_rarity_style_color = _itemBase.FindById<ColorCorrectionNode>("rarity_style_color");
			_itemNamestyle = _itemBase.FindById<ColorCorrectionNode>("itemNamestyle");
			_rarity_main_color = _itemBase.FindById<ColorCorrectionNode>("rarity_main_color");
			_itemNameColor = _itemBase.FindById<ColorCorrectionNode>("itemNameColor");
			_rarity_names = _itemBase.FindById<ContainerNode>("rarity_names");
			_dynamicSlotContainer = _itemSlot.FindById<ContainerNode>("dynamicSlotContainer");
			_rarityStyleTxt = _rarity_style_color.FindById<BitmapTextNode>("rarityStyleTxt");
			_rarityMainTxt = _rarity_main_color.FindById<BitmapTextNode>("rarityMainTxt");
			_txtRarityName_1 = _rarity_names.FindById<BitmapTextNode>("txtRarityName_1");
			_txtRarityName_2 = _rarity_names.FindById<BitmapTextNode>("txtRarityName_2");
			_txtRarityName_3 = _rarity_names.FindById<BitmapTextNode>("txtRarityName_3");
			_txtRarityName_4 = _rarity_names.FindById<BitmapTextNode>("txtRarityName_4");
			_itemNamestyleitemNameTxt = _itemNamestyle.FindById<MultilineBitmapTextNode>("itemNameTxt");
			_itemNameColoritemNameTxt = _itemNameColor.FindById<MultilineBitmapTextNode>("itemNameTxt");
			base.InitializeComponents();
		}
		#endregion private_methods
	}
}
