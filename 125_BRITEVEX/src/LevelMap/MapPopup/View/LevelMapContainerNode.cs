/*
 * Plain scene container that acts both as a scroll container and as a scroll item, so one
 * container can be added inside another. Items are added and removed as child nodes, and
 * HasChildren counts direct children only.
 */
using Monosyne.Components;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.LevelMap.MapPopup.Contract;
using System;
using System.Linq;

namespace BRITEVEX.LevelMap.MapPopup.View {
    public class LevelMapContainerNode : ContainerNode, ILevelMapScrollContainer, ILevelMapScrollItem {
        public LevelMapContainerNode(Monosyne.Game game) : base(game) { }

        public Monosyne.Vector2D Position {
            set => TransformModel.Position = value;
        }

        public float Angle {
            set => TransformModel.AngleInRadians = value;
        }

        public bool HasChildren => Children.Count > 0;

        public void AddItemToContainer(ILevelMapScrollItem item) {
            // Only scene nodes can become children, so any ILevelMapScrollItem that is not an
            // AbstractNode is rejected with ArgumentException instead of being ignored.
            if (!(item is AbstractNode container)) {
                throw new ArgumentException($"Addition item {item.GetType()} to scroll FAILED. Scroll item has to be AbstractNode.");
            }
            AddChild(container);
        }

        public void RemoveItemFromContainer(ILevelMapScrollItem item) {
            if (!(item is AbstractNode container)) {
                throw new ArgumentException($"Removing item {item.GetType()} from scroll FAILED. Scroll item has to be AbstractNode.");
            }
            RemoveChild(container, default(ComponentRemoveMode));
        }
    }
}
