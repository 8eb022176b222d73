/*
 * Controls one SKU unit inside the challenge arena by switching its layout node between hidden and
 * shown. The two show paths differ only in the callback they invoke after making the node visible
 * and letting layout count it again. The delayed path re-checks disposal after waiting. Hide
 * reverses both flags and runs no callback.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;

using System.Runtime;

namespace BRITEVEX.Clans.Arena.Challenges.Arena.View
{
    public class ChallengeSkuUnitView
    {
        private readonly BoundsLayoutElementNode _boundsLayoutElementNode;
        private readonly ContainerNode _imageHolder;
        private readonly Action _showAnimAction;
        private readonly Action _showStaticAction;

        public ChallengeSkuUnitView(BoundsLayoutElementNode boundsLayoutElementNode, ContainerNode imageHolder, Action showAnimAction, Action showStaticAction)
        {
            _boundsLayoutElementNode = boundsLayoutElementNode;
            _imageHolder = imageHolder;
            _showAnimAction = showAnimAction;
            _showStaticAction = showStaticAction;
        }

        /// <summary>
        /// The image is added as an extra child, so calling this again stacks another image in the
        /// same holder instead of replacing the first.
        /// </summary>
        public void SetSkuItemImage(AbstractNode image)
        {
            _imageHolder.AddChild(image);
        }

        /// <summary>
        /// Returns to the caller at the first await, so the unit appears and the animation callback
        /// runs only after animDelayMs has passed.
        /// </summary>
        public async void ShowWithAnimation(int animDelayMs)
        {
            // Unhide might be during Scene change so it is possible, that node was disposed during waiting time.
            await Task.Delay(animDelayMs);
            
            if (_boundsLayoutElementNode.IsDisposed)
            {
                return;
            }

            // Hidden and LayoutElement.Ignore are always set together, so a hidden unit also takes
            // no space in the layout.
            _boundsLayoutElementNode.Hidden = false;
            _boundsLayoutElementNode.LayoutElement.Ignore = false;
            _showAnimAction.Invoke();
        }

        public void ShowStatic()
        {
            _boundsLayoutElementNode.Hidden = false;
            _boundsLayoutElementNode.LayoutElement.Ignore = false;

            _showStaticAction.Invoke();
        }

        public void Hide()
        {
            _boundsLayoutElementNode.Hidden = true;
            _boundsLayoutElementNode.LayoutElement.Ignore = true;
        }
    }
}
