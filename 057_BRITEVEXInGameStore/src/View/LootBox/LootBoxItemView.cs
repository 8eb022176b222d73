/*
 * Drives the reveal animation of one loot-box reward slot. The constructor finds the slot's items
 * and identifiers nodes by container index, moves both under that slot's pin container, works out
 * the two state-machine event names and writes page text into the label node. StartAnimation then
 * posts those events, and ResetLootBoxItem sends both nodes back to "default". The label event
 * comes from the supplied label-state builder, so each store decides its own label states.
 */
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.InGameStore.Contracts;

namespace BRITEVEX.InGameStore.View.LootBox
{
    public class LootBoxItemView
    {
        private readonly ControlNode _itemsView;
        private readonly ControlNode _labelView;
        private readonly string _itemName;
        private readonly string _labelState;

        public LootBoxItemView(
            ContainerNode scene,
            int id,
            int pageId,
            string pageName,
            int containerId,
            bool isDuplicate,
            bool isExtra,
            bool isNew,
            bool isCompletePage,
            bool plusFreeSpin,
            ILootBoxItemLabelStateBuilder labelStateBuilder)
        {
            // All three node ids share the container index; for containerId 2 they are "pin_2",
            // "items_2" and "identifiers_2".
            var rootName = string.Format("pin_{0}", containerId);
            var itemsParent = scene.FindById<ContainerNode>(rootName);

            var itemsViewName = string.Format("items_{0}", containerId);
            _itemsView = scene.FindById<ControlNode>(itemsViewName);

            var labelViewName = string.Format("identifiers_{0}", containerId);
            _labelView = scene.FindById<ControlNode>(labelViewName);
            // The item event names the page and item; page 3, item 7 gives "page_3_item_7".
            _itemName = string.Format("page_{0}_item_{1}", pageId, id);
            _labelState = labelStateBuilder.GetLabelState(isExtra, isNew, isCompletePage, plusFreeSpin, isDuplicate, pageId);
            // Each node is detached from its current parent before it is added under the pin
            // container, so it ends up with exactly one parent, the pin node.
            _itemsView.Parent.RemoveChild(_itemsView);
            itemsParent.AddChild(_itemsView);
            _labelView.Parent.RemoveChild(_labelView);
            itemsParent.AddChild(_labelView);

            // Both the complete-page label and the free-spin label show the same pageName text;
            // each is skipped when its text node is absent.
            if (isCompletePage)
            {
                var numPage = _labelView.FindById<MultilineBitmapTextNode>("num_page");
                if (numPage != null)
                {
                    numPage.ChangeText(pageName);
                }
            }

            if (plusFreeSpin)
            {
                var plusFsPage = _labelView.FindById<MultilineBitmapTextNode>("plus_fs_page");
                if (plusFsPage == null)
                {
                    // This return leaves the constructor, but it is the last step, so nothing else
                    // is skipped.
                    return;
                }

                plusFsPage.ChangeText(pageName);
            }
        }

        public void StartAnimation()
        {
            _itemsView.PostStateMachineEvent(_itemName);
            _labelView.PostStateMachineEvent(_labelState);
        }

        public void ResetLootBoxItem()
        {
            _itemsView.PostStateMachineEvent("default");
            _labelView.PostStateMachineEvent("default");
        }
    }
}
