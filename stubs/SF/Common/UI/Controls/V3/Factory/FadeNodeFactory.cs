// Stand-in for the framework's fade layer factory (SF.Common.UI.Controls.V3.Factory.FadeNodeFactory): a fade node of
// the game, dimming by the fade given.
using Autofac;
using Monosyne;
using Monosyne.Ext.Scene;
using BRITEVEX.AutofacExtensions;

namespace SF.Common.UI.Controls.V3.Factory
{
    public class FadeNodeFactory : IFadeNodeFactory
    {
        private readonly Game _game;

        public FadeNodeFactory(Game game)
        {
            _game = game;
        }

        public FadeNode Create(float fade) => new FadeNode(_game, fade);
    }

    public class FadeNodeFactoryModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<FadeNodeFactory>().As<IFadeNodeFactory>().SingleInstance();
        }
    }
}
