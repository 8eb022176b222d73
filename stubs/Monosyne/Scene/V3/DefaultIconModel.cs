// Stand-in for the engine's default icon model (Monosyne.Scene.V3.DefaultIconModel): the base icon model over the icon
// and sound scenes for the icon count given, with the helpers its machines' subclasses use: an icon wrapped in a
// reference node (so it can be drawn on several cells), and a node's named actions gathered under the animation name.
using ReelsEngine;

namespace Monosyne.Scene.V3
{
    public partial class DefaultIconModel : AbstractIconModel
    {
        public DefaultIconModel() { }

        public DefaultIconModel(AbstractNode icons, AbstractNode sounds, IIconNameConvention nameConvention, int maxIconsCount)
            : base(icons, sounds, nameConvention, new string[0], maxIconsCount, 0)
        {
        }

        public DefaultIconModel(AbstractNode icons, AbstractNode soundsScene, IIconNameConvention nameConvention, string animationName, int iconsCount)
            : base(icons, soundsScene, nameConvention, new[] { animationName }, iconsCount, 0)
        {
        }

        /// <summary>The icon inside a reference node of its own (the node the reels draw for it).</summary>
        public virtual ReferenceNode WrapIcon(ContainerNode icon)
        {
            var wrapper = new ReferenceNode(icon.Game) { Id = icon.Id };
            icon.Parent?.RemoveChild(icon);
            wrapper.AddChild(icon);
            return wrapper;
        }

        /// <summary>The icon wrapped, with its named actions gathered under the animation name.</summary>
        public virtual AbstractNode WrapIcon(ControlNode icon, string animationName)
        {
            var wrapper = WrapIcon(icon);
            CollectActions(wrapper, animationName);
            return wrapper;
        }

        /// <summary>The actions of that name on the node and under it, played together as the node's action of that name.</summary>
        public virtual void CollectActions(ControlNode icon, string animationName)
        {
            if (icon == null || string.IsNullOrEmpty(animationName))
                return;
            icon.Actions[animationName] = icon.CollectParallelAction(animationName);
        }
    }
}
