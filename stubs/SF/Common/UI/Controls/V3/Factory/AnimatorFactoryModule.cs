// Stand-in for the framework's registration of the value animator factory (SF.Common.UI.Controls.V3.Factory).
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace SF.Common.UI.Controls.V3.Factory
{
    public class AnimatorFactoryModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<AnimatorFactory>().As<IAnimatorFactory>().SingleInstance();
        }
    }
}
