// Stand-in for the framework's configurable showing behaviour (SF.Common.UI.ViewContext.GenericShowingBehavior<T>):
// a showing behaviour that the preset factory (ShowingBehaviors<T>) hands out, with its options (Flags). Show puts a
// view on a holder node until the returned token is disposed (the effects around it are not drawn).
using System;
using Monosyne.Scene.V3;

namespace SF.Common.UI.ViewContext
{
    public class GenericShowingBehavior<T> : IShowingBehavior<T>
    {
        public ShowingBehaviorOptions Flags { get; set; }

        /// <summary>The fade behind the view, once configured (ShowingBehaviorHelper.ConfigureFade).</summary>
        public FadeSettings Fade { get; set; }

        /// <summary>The scale the view is shown at, once configured (ShowingBehaviorHelper.ConfigureScale).</summary>
        public ScaleSettings Scale { get; set; }

        /// <summary>The fade behind the view, to configure in place.</summary>
        public FadeSettings FadeSettings => Fade ?? (Fade = new FadeSettings());

        /// <summary>Configures the fade behind the view and gives the behaviour back (also the helper's ConfigureFade).</summary>
        public GenericShowingBehavior<T> ConfigureFade(Action<FadeSettings> configure)
        {
            configure(FadeSettings);
            return this;
        }

        /// <summary>Configures the scale the view is shown at and gives the behaviour back (also the helper's ConfigureScale).</summary>
        public GenericShowingBehavior<T> ConfigureScale(Action<ScaleSettings> configure)
        {
            var settings = Scale ?? new ScaleSettings();
            configure(settings);
            Scale = settings;
            return this;
        }

        public IDisposable Show(ContainerNode holder, T view)
        {
            var node = view as AbstractNode;
            holder.AddChild(node);
            return new Shown(holder, node);
        }

        IDisposable IShowingBehavior<T>.Show(AbstractNode holder, T view) => Show((ContainerNode)holder, view);

        /// <summary>Shows the view in the holder given as a node (125/Saga's tutorial, in its root).</summary>
        public IDisposable Show(AbstractNode holder, T view) => Show((ContainerNode)holder, view);

        private sealed class Shown : IDisposable
        {
            private readonly ContainerNode _holder;
            private AbstractNode _node;

            public Shown(ContainerNode holder, AbstractNode node)
            {
                _holder = holder;
                _node = node;
            }

            public void Dispose()
            {
                if (_node != null && _node.Parent == _holder)
                    _holder.RemoveChild(_node);
                _node = null;
            }
        }
    }
}
