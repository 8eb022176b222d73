// Stand-in for the framework's registration of the balance indication settings (one for the program).
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.CommonViews.BalanceAnimation
{
    public class BalanceIndicationSettingsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<BalanceIndicationSettings>().SingleInstance();
        }
    }
}
