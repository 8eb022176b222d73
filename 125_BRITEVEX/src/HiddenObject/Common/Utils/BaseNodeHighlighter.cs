/*
 * Keeps a set of nodes raised into a placeholder that the subclass supplies, and swaps that set as
 * a whole. SwapVisible reuses the wrapper of any node that is already raised. It resets each
 * raised node that is missing from the new set to its old parent and raises only the newly added
 * ones.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.HiddenObject.Common.Utils
{
    public abstract class BaseNodeHighlighter : ControllerBase
    {
        protected abstract ContainerNode NewPlaceholder { get; }

        private List<TutorialHighlightedNode> _visibleItems = new List<TutorialHighlightedNode>();

        protected void SwapVisible(IEnumerable<AbstractNode> newContainers)
        {
            List<TutorialHighlightedNode> newVisibleItems = new List<TutorialHighlightedNode>();
            foreach (AbstractNode newContainer in newContainers)
            {
                TutorialHighlightedNode visibleItem = _visibleItems.Find(p => p.Node == newContainer);
                if (visibleItem != null)
                {
                    newVisibleItems.Add(visibleItem);
                }
                else
                {
                    // Each node passed in must be a ContainerNode; the cast throws otherwise.
                    newVisibleItems.Add(new TutorialHighlightedNode((ContainerNode) newContainer, NewPlaceholder));
                }
            }

            foreach (TutorialHighlightedNode visibleItem in _visibleItems)
            {
                TutorialHighlightedNode newNode = newVisibleItems.Find(p => p.Node == visibleItem.Node);
                if (newNode == null)
                {
                    visibleItem.Reset();
                }
            }

            List<TutorialHighlightedNode> previousItems = _visibleItems;
            _visibleItems = newVisibleItems;

            foreach (TutorialHighlightedNode visibleItem in newVisibleItems)
            {
                // Reused wrappers are in the previous list, so nodes that were already raised are
                // not moved again.
                if (!previousItems.Contains(visibleItem))
                {
                    visibleItem.MoveUp();
                }
            }
        }
    }
}
