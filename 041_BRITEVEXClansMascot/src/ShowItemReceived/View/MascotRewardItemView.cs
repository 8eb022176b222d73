/*
 * A single reward entry built from a scene file. InitializeComponents finds the named nodes in a
 * fixed chain, RewardItem then ItemRewards then Icon, and stores them in public fields. SetText,
 * AddSku and SetPositionX then write the prize text, add SKU icon nodes and move the whole entry.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.ClansMascot.ShowItemReceived.View
{
    [SceneResource("ClansMascot/ItemReceivedPopup/sceneItemReward.object", ScreenConstructor.V2)]
    public class MascotRewardItemView : UIControlV3, ISkuOwner
    {
        public ControlNode _rewardItem;
        public ControlNode _itemRewards;
        public ContainerNode _icon;
        public ContainerNode _skuIconContainer;
        public BitmapTextNode _prizeTxt;

        public MascotRewardItemView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(
            rootNode,
            contentManager)
        {
        }

        /// <summary>
        /// Always true, so callers may rely on SetText to show a description.
        /// </summary>
        public bool IsSupportText => true;

        public void SetText(string description)
        {
            _prizeTxt.TextRenderer.Text = description;
        }

        public void AddSku(ISkuIcon skuIcon)
        {
            // Each SKU icon node becomes a child of the container found under Icon.
            _skuIconContainer.AddChild(skuIcon.Icon);
        }

        public void SetPositionX(int positionX)
        {
            // Moves the whole scene object, not only the icon.
            _sceneObject.TransformModel.PositionX = positionX;
        }

        protected override void InitializeComponents()
        {
            // Each lookup searches inside the node found just before it, so these steps must keep
            // this order, and the base call runs only after all fields are set.
            _rewardItem = _sceneObject.FindById<ControlNode>("RewardItem");
            _itemRewards = _rewardItem.FindById<ControlNode>("ItemRewards");
            _icon = _itemRewards.FindById<ContainerNode>("Icon");
            _skuIconContainer = _icon.FindById<ContainerNode>("SkuIconContainer");
            _prizeTxt = _icon.FindById<BitmapTextNode>("PrizeTxt");
            base.InitializeComponents();
        }
    }
}
