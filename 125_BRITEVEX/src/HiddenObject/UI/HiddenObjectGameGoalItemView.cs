/*
 * Drives the item panel of a scene-backed control by sending named events to the state machine of
 * one container node. InitializeComponents first looks up the container with id "ItemContent" in
 * the scene object, then looks up fifty text nodes with ids "item_0" to "item_49" inside that
 * container. After that, callers pick what the container shows. SelectItem builds an event name
 * from an id at run time and hands it to the container's StateMachine through SendEvent. The
 * ItemContent_ methods each post one fixed name ("unknown" or "item_N") through
 * PostStateMachineEvent instead. All of these methods go through _itemContent, so initialization
 * has to run before any of them.
 */
using Monosyne.Ext;
using SF.Common.UI;
using ContentSystem.Scenes;
using Monosyne.Events;
using Monosyne.Content;
using Monosyne.Scene.V3;

namespace BRITEVEX.HiddenObject.UI
{
    /// <summary>
    /// The attribute binds this control to the scene file at the given path, passing the
    /// ScreenConstructor and SceneVersion values as they stand. Every id looked up in
    /// InitializeComponents has to exist in that scene.
    /// </summary>
    [SceneResource("HO/ItemsSilhouette_30story/sceneItemMiniGame.object", ScreenConstructor.Director, SceneVersion.Dev)]
    public class HiddenObjectGameGoalItemView : UIControlV3
    {
        /// <summary>
        /// The container whose state machine receives every event sent by this class. It stays
        /// unassigned until InitializeComponents runs. SelectItem reads its StateMachine member
        /// directly, so that method needs the field to be set first.
        /// </summary>
        public ControlNode _itemContent;
        /// <summary>
        /// Fifty text nodes, item_0 to item_49, spread over five declaration lines. Each one is
        /// assigned in InitializeComponents by looking up the id that matches its field name inside
        /// _itemContent. Their numbers line up with the "item_N" event names posted below, so keep
        /// the field, the id and the event name in step when adding or removing an item.
        /// </summary>
        public MultilineBitmapTextNode _item_0, _item_1, _item_2, _item_3, _item_4, _item_5, _item_6, _item_7, _item_8, _item_9;
        public MultilineBitmapTextNode _item_10, _item_11, _item_12, _item_13, _item_14, _item_15, _item_16, _item_17, _item_18, _item_19;
        public MultilineBitmapTextNode _item_20, _item_21, _item_22, _item_23, _item_24, _item_25, _item_26, _item_27, _item_28, _item_29;
        public MultilineBitmapTextNode _item_30, _item_31, _item_32, _item_33, _item_34, _item_35, _item_36, _item_37, _item_38, _item_39;
        public MultilineBitmapTextNode _item_40, _item_41, _item_42, _item_43, _item_44, _item_45, _item_46, _item_47, _item_48, _item_49;

        /// <summary>
        /// Only forwards the root node and content manager to the base control and does no work of
        /// its own. The fields are filled later, in InitializeComponents.
        /// </summary>
        public HiddenObjectGameGoalItemView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        /// <summary>
        /// Turns an id into an event name by prefixing "item_", so an id of "7" produces "item_7",
        /// the same name that ItemContent_Item7 posts. The id is not checked. "50" yields
        /// "item_50", which none of the fixed methods use. An empty id yields "item_". A null id
        /// also yields "item_", because C# string concatenation treats null as empty.
        /// </summary>
        public void SelectItem(string id)
        {
            // Unlike the other methods, this one wraps the built string in a ParamEvent<string>
            // and calls SendEvent on the StateMachine itself, rather than calling
            // PostStateMachineEvent with a plain string.
            _itemContent.StateMachine.SendEvent(new ParamEvent<string>("item_" + id));
        }

        /// <summary>
        /// Posts "unknown", the only event name in this class that does not follow the "item_N"
        /// pattern.
        /// </summary>
        public void ItemContent_Unknown()
        {
            _itemContent.PostStateMachineEvent("unknown");
        }

        /// <summary>
        /// First of fifty methods, ItemContent_Item0 through ItemContent_Item49, that each post the
        /// literal "item_N" where N matches the number in the method name. They differ only in that
        /// literal. Supporting another item means adding a method here along with a field and a
        /// lookup.
        /// </summary>
        public void ItemContent_Item0()
        {
            _itemContent.PostStateMachineEvent("item_0");
        }

        public void ItemContent_Item1()
        {
            _itemContent.PostStateMachineEvent("item_1");
        }

        public void ItemContent_Item2()
        {
            _itemContent.PostStateMachineEvent("item_2");
        }

        public void ItemContent_Item3()
        {
            _itemContent.PostStateMachineEvent("item_3");
        }

        public void ItemContent_Item4()
        {
            _itemContent.PostStateMachineEvent("item_4");
        }

        public void ItemContent_Item5()
        {
            _itemContent.PostStateMachineEvent("item_5");
        }

        public void ItemContent_Item6()
        {
            _itemContent.PostStateMachineEvent("item_6");
        }

        public void ItemContent_Item7()
        {
            _itemContent.PostStateMachineEvent("item_7");
        }

        public void ItemContent_Item8()
        {
            _itemContent.PostStateMachineEvent("item_8");
        }

        public void ItemContent_Item9()
        {
            _itemContent.PostStateMachineEvent("item_9");
        }

        public void ItemContent_Item10()
        {
            _itemContent.PostStateMachineEvent("item_10");
        }

        public void ItemContent_Item11()
        {
            _itemContent.PostStateMachineEvent("item_11");
        }

        public void ItemContent_Item12()
        {
            _itemContent.PostStateMachineEvent("item_12");
        }

        public void ItemContent_Item13()
        {
            _itemContent.PostStateMachineEvent("item_13");
        }

        public void ItemContent_Item14()
        {
            _itemContent.PostStateMachineEvent("item_14");
        }

        public void ItemContent_Item15()
        {
            _itemContent.PostStateMachineEvent("item_15");
        }

        public void ItemContent_Item16()
        {
            _itemContent.PostStateMachineEvent("item_16");
        }

        public void ItemContent_Item17()
        {
            _itemContent.PostStateMachineEvent("item_17");
        }

        public void ItemContent_Item18()
        {
            _itemContent.PostStateMachineEvent("item_18");
        }

        public void ItemContent_Item19()
        {
            _itemContent.PostStateMachineEvent("item_19");
        }

        public void ItemContent_Item20()
        {
            _itemContent.PostStateMachineEvent("item_20");
        }

        public void ItemContent_Item21()
        {
            _itemContent.PostStateMachineEvent("item_21");
        }

        public void ItemContent_Item22()
        {
            _itemContent.PostStateMachineEvent("item_22");
        }

        public void ItemContent_Item23()
        {
            _itemContent.PostStateMachineEvent("item_23");
        }

        public void ItemContent_Item24()
        {
            _itemContent.PostStateMachineEvent("item_24");
        }

        public void ItemContent_Item25()
        {
            _itemContent.PostStateMachineEvent("item_25");
        }

        public void ItemContent_Item26()
        {
            _itemContent.PostStateMachineEvent("item_26");
        }

        public void ItemContent_Item27()
        {
            _itemContent.PostStateMachineEvent("item_27");
        }

        public void ItemContent_Item28()
        {
            _itemContent.PostStateMachineEvent("item_28");
        }

        public void ItemContent_Item29()
        {
            _itemContent.PostStateMachineEvent("item_29");
        }

        public void ItemContent_Item30()
        {
            _itemContent.PostStateMachineEvent("item_30");
        }

        public void ItemContent_Item31()
        {
            _itemContent.PostStateMachineEvent("item_31");
        }

        public void ItemContent_Item32()
        {
            _itemContent.PostStateMachineEvent("item_32");
        }

        public void ItemContent_Item33()
        {
            _itemContent.PostStateMachineEvent("item_33");
        }

        public void ItemContent_Item34()
        {
            _itemContent.PostStateMachineEvent("item_34");
        }

        public void ItemContent_Item35()
        {
            _itemContent.PostStateMachineEvent("item_35");
        }

        public void ItemContent_Item36()
        {
            _itemContent.PostStateMachineEvent("item_36");
        }

        public void ItemContent_Item37()
        {
            _itemContent.PostStateMachineEvent("item_37");
        }

        public void ItemContent_Item38()
        {
            _itemContent.PostStateMachineEvent("item_38");
        }

        public void ItemContent_Item39()
        {
            _itemContent.PostStateMachineEvent("item_39");
        }

        public void ItemContent_Item40()
        {
            _itemContent.PostStateMachineEvent("item_40");
        }

        public void ItemContent_Item41()
        {
            _itemContent.PostStateMachineEvent("item_41");
        }

        public void ItemContent_Item42()
        {
            _itemContent.PostStateMachineEvent("item_42");
        }

        public void ItemContent_Item43()
        {
            _itemContent.PostStateMachineEvent("item_43");
        }

        public void ItemContent_Item44()
        {
            _itemContent.PostStateMachineEvent("item_44");
        }

        public void ItemContent_Item45()
        {
            _itemContent.PostStateMachineEvent("item_45");
        }

        public void ItemContent_Item46()
        {
            _itemContent.PostStateMachineEvent("item_46");
        }

        public void ItemContent_Item47()
        {
            _itemContent.PostStateMachineEvent("item_47");
        }

        public void ItemContent_Item48()
        {
            _itemContent.PostStateMachineEvent("item_48");
        }

        /// <summary>
        /// Last of the fixed item methods. The highest item event in this class is "item_49", which
        /// matches the highest text node id looked up in InitializeComponents.
        /// </summary>
        public void ItemContent_Item49()
        {
            _itemContent.PostStateMachineEvent("item_49");
        }

        /// <summary>
        /// Fills every field from the loaded scene, then hands control to the base implementation.
        /// The container lookup has to come first, because all fifty text node lookups search
        /// inside it.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Searches the whole scene object for the container. The result becomes the search
            // root for the text nodes below and the target of every event this class sends.
            _itemContent = _sceneObject.FindById<ControlNode>("ItemContent");

            // These lookups search inside _itemContent, not the whole scene object. Each "item_N"
            // node therefore has to sit under the ItemContent node in the scene, and a node with
            // the same id elsewhere is not what gets found.
            _item_0 = _itemContent.FindById<MultilineBitmapTextNode>("item_0");
            _item_1 = _itemContent.FindById<MultilineBitmapTextNode>("item_1");
            _item_2 = _itemContent.FindById<MultilineBitmapTextNode>("item_2");
            _item_3 = _itemContent.FindById<MultilineBitmapTextNode>("item_3");
            _item_4 = _itemContent.FindById<MultilineBitmapTextNode>("item_4");
            _item_5 = _itemContent.FindById<MultilineBitmapTextNode>("item_5");
            _item_6 = _itemContent.FindById<MultilineBitmapTextNode>("item_6");
            _item_7 = _itemContent.FindById<MultilineBitmapTextNode>("item_7");
            _item_8 = _itemContent.FindById<MultilineBitmapTextNode>("item_8");
            _item_9 = _itemContent.FindById<MultilineBitmapTextNode>("item_9");

            _item_10 = _itemContent.FindById<MultilineBitmapTextNode>("item_10");
            _item_11 = _itemContent.FindById<MultilineBitmapTextNode>("item_11");
            _item_12 = _itemContent.FindById<MultilineBitmapTextNode>("item_12");
            _item_13 = _itemContent.FindById<MultilineBitmapTextNode>("item_13");
            _item_14 = _itemContent.FindById<MultilineBitmapTextNode>("item_14");
            _item_15 = _itemContent.FindById<MultilineBitmapTextNode>("item_15");
            _item_16 = _itemContent.FindById<MultilineBitmapTextNode>("item_16");
            _item_17 = _itemContent.FindById<MultilineBitmapTextNode>("item_17");
            _item_18 = _itemContent.FindById<MultilineBitmapTextNode>("item_18");
            _item_19 = _itemContent.FindById<MultilineBitmapTextNode>("item_19");

            _item_20 = _itemContent.FindById<MultilineBitmapTextNode>("item_20");
            _item_21 = _itemContent.FindById<MultilineBitmapTextNode>("item_21");
            _item_22 = _itemContent.FindById<MultilineBitmapTextNode>("item_22");
            _item_23 = _itemContent.FindById<MultilineBitmapTextNode>("item_23");
            _item_24 = _itemContent.FindById<MultilineBitmapTextNode>("item_24");
            _item_25 = _itemContent.FindById<MultilineBitmapTextNode>("item_25");
            _item_26 = _itemContent.FindById<MultilineBitmapTextNode>("item_26");
            _item_27 = _itemContent.FindById<MultilineBitmapTextNode>("item_27");
            _item_28 = _itemContent.FindById<MultilineBitmapTextNode>("item_28");
            _item_29 = _itemContent.FindById<MultilineBitmapTextNode>("item_29");

            _item_30 = _itemContent.FindById<MultilineBitmapTextNode>("item_30");
            _item_31 = _itemContent.FindById<MultilineBitmapTextNode>("item_31");
            _item_32 = _itemContent.FindById<MultilineBitmapTextNode>("item_32");
            _item_33 = _itemContent.FindById<MultilineBitmapTextNode>("item_33");
            _item_34 = _itemContent.FindById<MultilineBitmapTextNode>("item_34");
            _item_35 = _itemContent.FindById<MultilineBitmapTextNode>("item_35");
            _item_36 = _itemContent.FindById<MultilineBitmapTextNode>("item_36");
            _item_37 = _itemContent.FindById<MultilineBitmapTextNode>("item_37");
            _item_38 = _itemContent.FindById<MultilineBitmapTextNode>("item_38");
            _item_39 = _itemContent.FindById<MultilineBitmapTextNode>("item_39");

            _item_40 = _itemContent.FindById<MultilineBitmapTextNode>("item_40");
            _item_41 = _itemContent.FindById<MultilineBitmapTextNode>("item_41");
            _item_42 = _itemContent.FindById<MultilineBitmapTextNode>("item_42");
            _item_43 = _itemContent.FindById<MultilineBitmapTextNode>("item_43");
            _item_44 = _itemContent.FindById<MultilineBitmapTextNode>("item_44");
            _item_45 = _itemContent.FindById<MultilineBitmapTextNode>("item_45");
            _item_46 = _itemContent.FindById<MultilineBitmapTextNode>("item_46");
            _item_47 = _itemContent.FindById<MultilineBitmapTextNode>("item_47");
            _item_48 = _itemContent.FindById<MultilineBitmapTextNode>("item_48");
            _item_49 = _itemContent.FindById<MultilineBitmapTextNode>("item_49");

            // Called only after all fifty-one fields have been assigned, so whatever the base
            // implementation does runs with this class's nodes already in place.
            base.InitializeComponents();
        }
    }
}
