/*
 * Drives one item cell of a scene by posting named events to the state machines of three child
 * nodes: a background, the item content and a "new" marker. InitializeComponents finds those nodes
 * under "Item0" and stores them in fields that every other method reads, so it has to run before
 * any of them. Setup picks the content event from the item id and whether the item is known.
 * SetupNewIndication and ShowPanelBackground wrap the single-event helpers that follow.
 */
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using SF.Common.UI;
using JetBrains.Annotations;

namespace BRITEVEX.HiddenObject.UI
{
	[SceneResource("HO/ItemsSilhouette_30story/sceneItem.object")]
	public class HiddenObjectMachineItemView: UIControlV3
	{
		/// <summary>
		/// Parent node for the three lookups below; it stays null until InitializeComponents runs.
		/// </summary>
		public ControlNode _item0;
		public ControlNode _itemBg;
		public ControlNode _itemContent;
		public ControlNode _newindication;

		/// <summary>
		/// The base constructor gets the root container and content manager; this class adds
		/// nothing to construction.
		/// </summary>
		public HiddenObjectMachineItemView([NotNull] ContainerNode rootNode, [NotNull] IHierarchicContentManager contentManager): base(rootNode, contentManager){}

		/// <summary>
		/// Shows the background only, and there is no matching wrapper to hide it; call
		/// ItemBg_HideBg for that.
		/// </summary>
		public void ShowPanelBackground()
		{
			ItemBg_ShowBg();
		}

		/// <summary>
		/// Posts exactly one of showNew or hideNew each call, so calling it again with the same
		/// flag posts the same event again.
		/// </summary>
		public void SetupNewIndication(bool isNew)
		{
			if (isNew)
			{
				Newindication_ShowNew();				
				return;
			}
			Newindication_HideNew();
		}
		
		/// <summary>
		/// Known items send an event named from the id, and unknown ones fall back to "unknown".
		/// For example, id "7" with isKnown true builds "item_7", the same name ItemContent_Item7
		/// posts. A null or empty id still builds "item_", because string concatenation treats null
		/// as empty.
		/// </summary>
		public void Setup(string id, bool isKnown)
		{
			if (isKnown)
			{
				// This branch sends a ParamEvent through StateMachine.SendEvent, while the unknown
				// branch and the numbered helpers use PostStateMachineEvent, so the two paths
				// reach the content node by different calls.
				_itemContent.StateMachine.SendEvent(new ParamEvent<string>("item_" + id));
				return;
			}
			ItemContent_Unknown();
		}

		/// <summary>
		/// Background helpers each post one fixed event name; the names must match the states
		/// defined in the scene resource.
		/// </summary>
		public void ItemBg_HideBg() {
			_itemBg.PostStateMachineEvent("hideBg");
		}
		public void ItemBg_ShowBg() {
			_itemBg.PostStateMachineEvent("showBg");
		}
		/// <summary>
		/// Marks the slot as unknown; Setup calls this when isKnown is false.
		/// </summary>
		public void ItemContent_Unknown() {
			_itemContent.PostStateMachineEvent("unknown");
		}
		/// <summary>
		/// Each numbered helper, from Item0 to Item49, posts the fixed event "item_N". Setup
		/// reaches the same names for ids "0" to "49" without calling these methods.
		/// </summary>
		public void ItemContent_Item0() {
			_itemContent.PostStateMachineEvent("item_0");
		}
		public void ItemContent_Item1() {
			_itemContent.PostStateMachineEvent("item_1");
		}
		public void ItemContent_Item2() {
			_itemContent.PostStateMachineEvent("item_2");
		}
		public void ItemContent_Item3() {
			_itemContent.PostStateMachineEvent("item_3");
		}
		public void ItemContent_Item4() {
			_itemContent.PostStateMachineEvent("item_4");
		}
		public void ItemContent_Item5() {
			_itemContent.PostStateMachineEvent("item_5");
		}
		public void ItemContent_Item6() {
			_itemContent.PostStateMachineEvent("item_6");
		}
		public void ItemContent_Item7() {
			_itemContent.PostStateMachineEvent("item_7");
		}
		public void ItemContent_Item8() {
			_itemContent.PostStateMachineEvent("item_8");
		}
		public void ItemContent_Item9() {
			_itemContent.PostStateMachineEvent("item_9");
		}
		public void ItemContent_Item10() {
			_itemContent.PostStateMachineEvent("item_10");
		}
		public void ItemContent_Item11() {
			_itemContent.PostStateMachineEvent("item_11");
		}
		public void ItemContent_Item12() {
			_itemContent.PostStateMachineEvent("item_12");
		}
		public void ItemContent_Item13() {
			_itemContent.PostStateMachineEvent("item_13");
		}
		public void ItemContent_Item14() {
			_itemContent.PostStateMachineEvent("item_14");
		}
		public void ItemContent_Item15() {
			_itemContent.PostStateMachineEvent("item_15");
		}
		public void ItemContent_Item16() {
			_itemContent.PostStateMachineEvent("item_16");
		}
		public void ItemContent_Item17() {
			_itemContent.PostStateMachineEvent("item_17");
		}
		public void ItemContent_Item18() {
			_itemContent.PostStateMachineEvent("item_18");
		}
		public void ItemContent_Item19() {
			_itemContent.PostStateMachineEvent("item_19");
		}
		public void ItemContent_Item20() {
			_itemContent.PostStateMachineEvent("item_20");
		}
		public void ItemContent_Item21() {
			_itemContent.PostStateMachineEvent("item_21");
		}
		public void ItemContent_Item22() {
			_itemContent.PostStateMachineEvent("item_22");
		}
		public void ItemContent_Item23() {
			_itemContent.PostStateMachineEvent("item_23");
		}
		public void ItemContent_Item24() {
			_itemContent.PostStateMachineEvent("item_24");
		}
		public void ItemContent_Item25() {
			_itemContent.PostStateMachineEvent("item_25");
		}
		public void ItemContent_Item26() {
			_itemContent.PostStateMachineEvent("item_26");
		}
		public void ItemContent_Item27() {
			_itemContent.PostStateMachineEvent("item_27");
		}
		public void ItemContent_Item28() {
			_itemContent.PostStateMachineEvent("item_28");
		}
		public void ItemContent_Item29() {
			_itemContent.PostStateMachineEvent("item_29");
		}
		public void ItemContent_Item30() {
			_itemContent.PostStateMachineEvent("item_30");
		}
		public void ItemContent_Item31() {
			_itemContent.PostStateMachineEvent("item_31");
		}
		public void ItemContent_Item32() {
			_itemContent.PostStateMachineEvent("item_32");
		}
		public void ItemContent_Item33() {
			_itemContent.PostStateMachineEvent("item_33");
		}
		public void ItemContent_Item34() {
			_itemContent.PostStateMachineEvent("item_34");
		}
		public void ItemContent_Item35() {
			_itemContent.PostStateMachineEvent("item_35");
		}
		public void ItemContent_Item36() {
			_itemContent.PostStateMachineEvent("item_36");
		}
		public void ItemContent_Item37() {
			_itemContent.PostStateMachineEvent("item_37");
		}
		public void ItemContent_Item38() {
			_itemContent.PostStateMachineEvent("item_38");
		}
		public void ItemContent_Item39() {
			_itemContent.PostStateMachineEvent("item_39");
		}
		public void ItemContent_Item40() {
			_itemContent.PostStateMachineEvent("item_40");
		}
		public void ItemContent_Item41() {
			_itemContent.PostStateMachineEvent("item_41");
		}
		public void ItemContent_Item42() {
			_itemContent.PostStateMachineEvent("item_42");
		}
		public void ItemContent_Item43() {
			_itemContent.PostStateMachineEvent("item_43");
		}
		public void ItemContent_Item44() {
			_itemContent.PostStateMachineEvent("item_44");
		}
		public void ItemContent_Item45() {
			_itemContent.PostStateMachineEvent("item_45");
		}
		public void ItemContent_Item46() {
			_itemContent.PostStateMachineEvent("item_46");
		}
		public void ItemContent_Item47() {
			_itemContent.PostStateMachineEvent("item_47");
		}
		public void ItemContent_Item48() {
			_itemContent.PostStateMachineEvent("item_48");
		}
		public void ItemContent_Item49() {
			_itemContent.PostStateMachineEvent("item_49");
		}
		/// <summary>
		/// Posts the hideNew event; SetupNewIndication calls this for items that are not new.
		/// </summary>
		public void Newindication_HideNew() {
			_newindication.PostStateMachineEvent("hideNew");
		}
		public void Newindication_ShowNew() {
			_newindication.PostStateMachineEvent("showNew");
		}

		/// <summary>
		/// Binds the fields to scene nodes by id before the base initialisation runs.
		/// </summary>
		protected override void InitializeComponents()
		{
			// The later lookups search under _item0, so this one has to succeed and come first.
			_item0 = _sceneObject.FindById<ControlNode>("Item0");
			_itemBg = _item0.FindById<ControlNode>("itemBg");
			_itemContent = _item0.FindById<ControlNode>("ItemContent");
			_newindication = _item0.FindById<ControlNode>("Newindication");
			// Runs after the fields are set, so anything the base initialisation triggers already
			// sees the bound nodes.
			base.InitializeComponents();
		}

	}
}
