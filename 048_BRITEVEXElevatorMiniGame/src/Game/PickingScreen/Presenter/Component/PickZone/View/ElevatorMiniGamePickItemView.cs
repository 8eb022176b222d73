/*
 * Scene-backed view for one pick item. It drives the item's look by posting named events to the
 * state machine of the "itemState" node. InitializeComponents finds each node by Id and stores it,
 * and the presenter gets the three containers and the button through properties. Every public
 * state method posts exactly one event string, so each string must match a state machine event
 * defined in the scene.
 */
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;


namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.PickZone.View
{
	/// <summary>
	/// The two object paths are chosen by the index that ElevatorMiniGamePickItem passes: slot
	/// parity 0 selects the first path and 1 the second.
	/// </summary>
	[MultiSceneResourceAttribute(ContentSystem.Scenes.SceneVersion.V11,
	    "MiniGame/Elevator/scenePickItemLeft.object",  // regular object
	    "MiniGame/Elevator/scenePickItemRight.object") // vip object
	]
	[SceneResourceAttribute(
		"MiniGame/Elevator/scenePickItemLeft.object",
		ScreenConstructor.Type2)] // regular object
	public class ElevatorMiniGamePickItemView : UIControlV3
	{
		public ContainerNode CoverNode => _bgItem;  // container with background item image
		
		public ContainerNode RewardNode => _prizePH;  // container with reward image display
		
		public ContainerNode LoseNode => _loseItem; // container with bomb image display

		public ButtonNode TouchZone => _touchZone;

		public ElevatorMiniGamePickItemView(ContainerNode rootNode,
			IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{
		} 
		
		public void Default()
		{
			ItemState_Default();
		}
		
		public void Idle()
		{
			ItemState_Idle();
		}

		public void Empty()
		{
			ItemState_Empty();
		}

		public void Win()
		{
			ItemState_Win();
		}

		public void Lose()
		{
			ItemState_Lose();
		}

		public void Dimmed()
		{
			ItemState_Dimmed();
		}

		public void Anticipation()
		{
			ItemState_Anticipation();
		}

		public void SetRewardValue(string value)
		{
			// The text is written straight to the prizeAmount node's line renderer.
			_prizeAmount.TextLineRenderer.Text = value;
		}
		
		public void ItemState_Default()
		{
			// The strings posted by the ItemState methods are not checked here, so renaming one in
			// the scene silently breaks that state.
			_itemState.PostStateMachineEvent("default");
		}
		
		public void ItemState_Idle()
		{
			_itemState.PostStateMachineEvent("idle");
		}

		public void ItemState_Anticipation()
		{
			_itemState.PostStateMachineEvent("anticipation");
		}
		
		public void ItemState_Win()
		{
			_itemState.PostStateMachineEvent("win");
		}

		public void ItemState_Dimmed()
		{
			_itemState.PostStateMachineEvent("dimmed");                 
		}

		public void ItemState_Lose()
		{
			_itemState.PostStateMachineEvent("lose");
		}

		public void ItemState_Empty()
		{
			_itemState.PostStateMachineEvent("empty");                  
		}

		/// <summary>
		/// Posts "up" to the button's own state machine, not to itemState.
		/// </summary>
		public void TouchZone_Up()
		{
			_touchZone.PostStateMachineEvent("up");
		}

		protected override void InitializeComponents()
		{
			// itemState and touchZone are searched in the whole scene object. The other four nodes
			// are searched only under itemState, so the scene must nest them there. The base call
			// runs after the lookups.
			_itemState = _sceneObject.FindById<ControlNode>("itemState");
			_touchZone = _sceneObject.FindById<ButtonNode>("touchZone");
			_bgItem = _itemState.FindById<ContainerNode>("bgItem");
			_prizePH = _itemState.FindById<ContainerNode>("prizePH");
			_loseItem = _itemState.FindById<ContainerNode>("loseItem");
			_prizeAmount = _itemState.FindById<LayeredBitmap2TextNode>("prizeAmount");

			base.InitializeComponents();
		}

		/// <summary>
		/// These fields stay null until InitializeComponents has run.
		/// </summary>
		public ControlNode _itemState;
		public ButtonNode _touchZone;
		public ContainerNode _bgItem;
		public ContainerNode _prizePH;
		public ContainerNode _loseItem;
		public LayeredBitmap2TextNode _prizeAmount;
	}
}
