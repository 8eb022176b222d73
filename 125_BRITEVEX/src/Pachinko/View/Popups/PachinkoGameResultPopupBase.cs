/*
 * Defines the contract shared by the win popups. Subclasses supply the data, the coin animation
 * container, SKU icon placement and logo choice, and send collect actions through
 * DispatchCollectPressed to CollectPressed.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Pachinko.Service.Model;

namespace BRITEVEX.Pachinko.View.Popups
{
    public abstract class PachinkoGameResultPopupBase : PopupV3<Unit>
    {
        public abstract void SetData(PachinkoGameModel model);

        public abstract ContainerNode GetCoinsAnimationContainer { get; }

        public abstract void SetSkuIcons(AbstractNode[] icons);
        /// <summary>
        /// Starting with an empty handler means raising the event with no subscribers does not
        /// throw.
        /// </summary>
        public event Action CollectPressed = () => { };

        public abstract void SetLogo(string boardType);

        protected PachinkoGameResultPopupBase(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        protected void DispatchCollectPressed()
        {
            CollectPressed();
        }
        protected void SetSkuIconsPositions(ContainerNode iconsContainer, AbstractNode[] icons)
        {
            // Every icon is spaced by the first icon's width, and an empty array throws here. With
            // 3 icons 100 wide, the first sits at -100 and the others at 0 and 100, symmetric
            // about zero.
            var iconWidth = icons[0].BoundingRect.Width;
            var startPos = iconWidth / 2;
            var skuCount = icons.Length;
            iconsContainer.AddChild(icons[0]);
            icons[0].TransformModel.PositionX = -((skuCount - 1) * startPos);
            for (var i = 1; i < icons.Length; i++)
            {
                var icon = icons[i];
                iconsContainer.AddChild(icon);
                icons[i].TransformModel.PositionX = icons[i - 1].TransformModel.PositionX + iconWidth;
            }
        }
    }
}
