using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Trophies.Services.Bootstrapper
{
    /// <summary>
    /// 111's trophies server calls (ITrophiesApi), registered as 109's TrophiesBootstrapper registers them
    /// (TrophiesServicesConfiguration); 109 is not in the build yet, and once it is, its bootstrapper does this and
    /// this module goes.
    /// </summary>
    public class TrophiesServicesModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            TrophiesServicesConfiguration.ConfigureBuilder(builder);
        }
    }
}
