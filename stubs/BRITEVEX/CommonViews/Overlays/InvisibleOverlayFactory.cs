// Stand-in for the framework's invisible overlay (BRITEVEX.CommonViews.Overlays.InvisibleOverlayFactory): as the
// waiting overlay (SF.Common.View.OverlayFactory), which it extends, it blocks input on the view context's node while
// shown (a node named "invisible_overlay"), but shows no spinner.
using Autofac;
using BRITEVEX.AutofacExtensions;
using SF.Common.View;

namespace BRITEVEX.CommonViews.Overlays
{
    public class InvisibleOverlayFactory : OverlayFactory
    {
        public new const string OverlayId = "invisible_overlay";

        public InvisibleOverlayFactory() : base(OverlayId)
        {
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
