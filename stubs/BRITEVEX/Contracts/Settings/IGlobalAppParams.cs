// Stand-in for the maker's BRITEVEX.Contracts.Settings.IGlobalAppParams (not in the tree): the app-wide parameters;
// MainLanguage is the language the app is shown in. GlobalAppParams starts it at the device's language and keeps the
// language it is switched to; GlobalAppParamsModule registers it.
using Autofac;
using BRITEVEX.AutofacExtensions;
using SF.Common.Env;

namespace BRITEVEX.Contracts.Settings
{
    public interface IGlobalAppParams
    {
        string MainLanguage { get; }
    }

    public class GlobalAppParams : IGlobalAppParams
    {
        public GlobalAppParams(IDeviceInfo deviceInfo)
        {
            MainLanguage = deviceInfo.ClientLanguage;
        }

        public string MainLanguage { get; set; }
    }

    public class GlobalAppParamsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<GlobalAppParams>().As<IGlobalAppParams>().AsSelf().SingleInstance();
        }
    }
}
