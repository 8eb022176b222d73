// Stand-in for the framework's black overlay (BRITEVEX.CommonViews.Overlays.BlackOverlayFactory): as the waiting
// overlay (SF.Common.View.OverlayFactory), which it extends, it blocks input on the view context's node while shown
// (a node named "black_overlay"), behind in-app messages shown over a popup.
using Autofac;
using BRITEVEX.AutofacExtensions;
using SF.Common.View;

namespace BRITEVEX.CommonViews.Overlays
{
    public class BlackOverlayFactory : OverlayFactory
    {
        public new const string OverlayId = "black_overlay";

        public BlackOverlayFactory() : base(OverlayId)
        {
        }
    }

    public class BlackOverlayFactoryModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<BlackOverlayFactory>().AsSelf().SingleInstance();
        }
    }
}
