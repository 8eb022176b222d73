// Stand-in for the framework's invisible overlay (BRITEVEX.CommonViews.Overlays.InvisibleOverlayFactory): like the
// waiting overlay it blocks input on the view context's node while shown (a node named "invisible_overlay"), but shows
// no spinner.
using System;
using Autofac;
using BRITEVEX.AutofacExtensions;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.CommonViews.Overlays
{
    public class InvisibleOverlayFactory : IOverlayFactory
    {
        public const string OverlayId = "invisible_overlay";

        public IDisposable Show(IViewContext viewContext)
        {
            var canvas = (viewContext as ViewContext)?.View;
            if (canvas == null)
                return new Overlay(null);
            var overlay = new ContainerNode(canvas.Game) { Id = OverlayId };
            canvas.AddChild(overlay);
            return new Overlay(overlay);
        }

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

    public class InvisibleOverlayFactoryModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<InvisibleOverlayFactory>().AsSelf().SingleInstance();
        }
    }
}
