/*
 * Small reward tile loaded from a scene resource, used when there are more than five rewards. It
 * carries an image holder and a count text, and hands its prize container's layout element to the
 * linear layout row that places it.
 */
using Monosyne.Content;
using Monosyne.Layouts;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.UI;

namespace BRITEVEX.ElevatorMiniGame.Game.Rewards.View
{
    [SceneResource("MiniGame/Elevator/Popups/RewardItems/sceneSmallRewardItem.object")]
    public class ElevatorSmallRewardItem : UIControlV3, IElevatorRewardItem, ILayoutElementHolder
    {
        public BoundsLayoutElementNode _prizeItemCon;
        public ContainerNode _prizeItemHolder;
        public MultilineBitmapTextNode _prizeCount;

        public ElevatorSmallRewardItem(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        public void AddImage(AbstractNode node)
        {
            // Each call adds another child, so calling it twice leaves two images in the holder.
            _prizeItemHolder.AddChild(node);
        }

        public void SetPrizesCount(string txt)
        {
            _prizeCount.TextRenderer.Text = txt;
        }

        /// <summary>
        /// Layout placement uses the bounds of _prizeItemCon rather than the scene object root.
        /// </summary>
        public ILayoutElement LayoutElementInterface => _prizeItemCon.LayoutElementInterface;

        protected override void InitializeComponents()
        {
            _prizeItemCon = _sceneObject.FindById<BoundsLayoutElementNode>("prizeItemCon");
            // Both lookups search inside _prizeItemCon, which must be found first.
            _prizeItemHolder = _prizeItemCon.FindById<ContainerNode>("prizeItemHolder");
            _prizeCount = _prizeItemCon.FindById<MultilineBitmapTextNode>("prizeCount");
            base.InitializeComponents();
        }
    }
}
