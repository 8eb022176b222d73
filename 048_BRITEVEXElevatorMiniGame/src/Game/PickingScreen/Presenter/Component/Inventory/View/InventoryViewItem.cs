/*
 * Table cell for one inventory entry, built from a scene resource. InitializeComponents looks up
 * its child nodes by id. InitializeItemImage must be called before SetData, since SetData loads
 * the picture into the image node given there. A new entry is bound with its image and count
 * hidden and its animation switched off. PlayAddingPrizeAnimation later starts the animation and
 * reveals them, so the reward appears as it is added. Other entries show at once.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.ElevatorMiniGame.Common.Cache;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Inventory.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Inventory.View
{
    [SceneResource("MiniGame/Elevator/scenePrizeItem.object", ScreenConstructor.V3)]
    public class InventoryViewItem : ScrollItemNode, IDataView<InventoryItemState>, IInventoryViewItem
    {
        /// <summary>
        /// Supplied from outside through InitializeItemImage and attached under the prize
        /// placeholder node.
        /// </summary>
        private ImageCacheNode _rewardImageNode;

        public InventoryViewItem(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public ControlNode _prizeItemCon;
        public ControlNode _prizeItemPH;
        public BitmapTextNode _prizeCount;
        public ControlNode _addingPrizeAnin;

        public void InitializeItemImage(ImageCacheNode rewardImageNode)
        {
            _rewardImageNode = rewardImageNode;
            _prizeItemPH.AddChild(_rewardImageNode);
        }

        public override void Dispose()
        {
            // Drops the image node reference before the base class disposes the scene nodes.
            _rewardImageNode = null;
            base.Dispose();
        }

        /// <summary>
        /// Copied from the bound state; the inventory reads it to find the cell to animate.
        /// </summary>
        public bool IsNewItem { get; private set; }

        public void SetData(InventoryItemState model, int tag)
        {
            IsNewItem = model.IsNewItem;
            // Image and count stay hidden for a new item until PlayAddingPrizeAnimation reveals
            // them.
            _prizeItemPH.Visible = !IsNewItem;
            _prizeCount.Visible = !IsNewItem;
            _prizeCount.TextLineRenderer.Text = model.Value;
            _rewardImageNode.LoadImage(model.Url);
            // Each bind switches the animation off, so a reused cell doesn't keep an earlier play
            // state.
            AddingPrizeAnin_Off();
        }

        internal void PlayAddingPrizeAnimation()
        {
            AddingPrizeAnin_Play();
            _prizeItemPH.Visible = true;
            _prizeCount.Visible = true;
        }

        public void AddingPrizeAnin_Off()
        {
            _addingPrizeAnin.PostStateMachineEvent("off");
        }

        public void AddingPrizeAnin_Play()
        {
            _addingPrizeAnin.PostStateMachineEvent("play");
        }

        protected override void InitializeComponents()
        {
            _prizeItemCon = _sceneObject.FindById<ControlNode>("prizeItemCon");
            _prizeItemPH = _prizeItemCon.FindById<ControlNode>("prizeItemPH");
            _prizeCount = _prizeItemCon.FindById<BitmapTextNode>("prizeCount");
            _addingPrizeAnin = _prizeItemCon.FindById<ControlNode>("addingPrizeAnin");
            // Child nodes are looked up by id under the prizeItemCon container before the base
            // initialization runs.
            base.InitializeComponents();
        }
    }
}
