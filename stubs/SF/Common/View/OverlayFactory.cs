// Stand-in for the framework's overlay factory (SF.Common.View.OverlayFactory): the waiting overlay is a node named
// "overlay" on the view context's node while it is shown (a blank placeholder: the scene is not written); a purchase's
// overlay is that overlay (its text is not drawn).
using System;
using Autofac;
using BRITEVEX.AutofacExtensions;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace SF.Common.View
{
    public class OverlayFactory : IOverlayFactoryWithText
    {
        public const string OverlayId = "overlay";

        private readonly string _overlayId;

        public OverlayFactory() : this(OverlayId)
        {
        }

        /// <summary>An overlay under another node name (the invisible overlay).</summary>
        protected OverlayFactory(string overlayId)
        {
            _overlayId = overlayId;
        }

        public IDisposable Show(IViewContext viewContext)
        {
            var canvas = (viewContext as ViewContext)?.View;
            if (canvas == null)
                return new Overlay(null);
            var overlay = new ContainerNode(canvas.Game) { Id = _overlayId };
            canvas.AddChild(overlay);
            return new Overlay(overlay);
        }

        public IOverlayFactory WithPurchaseInProcessText(int textDelayMs) => this;

        private sealed class Overlay : IDisposable
        {
            private readonly ContainerNode _node;

            public Overlay(ContainerNode node)
            {
                _node = node;
            }

            public void Dispose() => _node?.Dispose();
        }
    }

    public class OverlayFactoryModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<OverlayFactory>().As<IOverlayFactory>().As<IOverlayFactoryWithText>().SingleInstance();
        }
    }
}
