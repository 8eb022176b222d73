// Stand-in for the framework's view helpers (BRITEVEX.Viper.Extensions.ViewUtilities): a presentation's view is a UI
// control made, over its scene, by the UI factory of the scope it is resolved in, and initialized; given a container,
// the view is placed in it.
using Autofac;
using ContentSystem.Scenes;
using SF.Common.View;

namespace BRITEVEX.Viper.Extensions
{
    public static class ViewUtilities
    {
        /// <summary>Takes the view out of its parent (as NodeTreeExtensions.DetachFromParent).</summary>
        public static void DetachFromParent(Monosyne.Scene.V3.AbstractNode view) => NodeTreeExtensions.DetachFromParent(view);

        public static T CreateView<T>(this IComponentContext context) where T : IDisposableOwner =>
            context.Resolve<IUIFactory>().CreateAndInitialize<T>();

        public static T CreateView<T>(this IComponentContext context, Monosyne.Scene.V3.ContainerNode container)
            where T : Monosyne.Scene.V3.AbstractNode, IDisposableOwner
        {
            var view = context.CreateView<T>();
            container.AddChild(view);
            return view;
        }

        /// <summary>The view made with the tag (the scene it picks), initialized, and placed in the container if one is given.</summary>
        public static T CreateView<T>(this IComponentContext context, Monosyne.Scene.V3.ContainerNode container, object tag)
            where T : Monosyne.Scene.V3.AbstractNode, IDisposableOwner
        {
            var view = context.Resolve<IUIFactory>().Create<T>(true, tag);
            container?.AddChild(view);
            return view;
        }

        /// <summary>The view made, initialized, from the scene its resource attribute of that type gives for the args.</summary>
        public static T CreateView<T, TAttribute>(this IComponentContext context, object args)
            where T : IDisposableOwner where TAttribute : SF.Common.UI.ResourcePathAttribute =>
            context.Resolve<IUIFactory>().Create<T, TAttribute>(true, args);

        /// <summary>The view made, initialized, from the scene its resource attribute of that type gives for the args, and
        /// placed in the container if one is given.</summary>
        public static T CreateView<T, TAttribute>(this IComponentContext context, Monosyne.Scene.V3.ContainerNode container = null, object args = null)
            where T : Monosyne.Scene.V3.AbstractNode, IDisposableOwner where TAttribute : SF.Common.UI.ResourcePathAttribute
        {
            var view = context.Resolve<IUIFactory>().Create<T, TAttribute>(true, args);
            container?.AddChild(view);
            return view;
        }
    }
}
