/*
 * Big reward tile loaded from a scene resource. It holds a reward image node and a count text, and
 * exposes its prize container's layout element so a linear layout row can place it.
 */
using Monosyne.Content;
using Monosyne.Layouts;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.UI;

namespace BRITEVEX.ElevatorMiniGame.Game.Rewards.View
{
    [SceneResource("MiniGame/Elevator/Popups/RewardItems/sceneBigRewardItem.object")]
    public class ElevatorBigRewardItem : UIControlV3, IElevatorRewardItem, ILayoutElementHolder
    {
        public BoundsLayoutElementNode _prizeItemCon;
        public ContainerNode _prizeItemHolder;
        public MultilineBitmapTextNode _prizeCount;

        public ElevatorBigRewardItem(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        public void AddImage(AbstractNode node)
        {
            // Images are added, not replaced; each call adds another child to the holder.
            _prizeItemHolder.AddChild(node);
        }

        public void SetPrizesCount(string txt)
        {
            _prizeCount.TextRenderer.Text = txt;
        }

        /// <summary>
        /// The layout measures _prizeItemCon's bounds, not the whole scene object.
        /// </summary>
        public ILayoutElement LayoutElementInterface => _prizeItemCon.LayoutElementInterface;

        protected override void InitializeComponents()
        {
            _prizeItemCon = _sceneObject.FindById<BoundsLayoutElementNode>("prizeItemCon");
            // The holder and the count text are found inside _prizeItemCon, so that container must
            // be looked up first.
            _prizeItemHolder = _prizeItemCon.FindById<ContainerNode>("prizeItemHolder");
            _prizeCount = _prizeItemCon.FindById<MultilineBitmapTextNode>("prizeCount");
            base.InitializeComponents();
        }
    }
}
