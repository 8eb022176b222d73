using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Migration.Config.RussianNetworks;

namespace BRITEVEX.Migration.Config
{
    /// <summary>
    /// The client type the migration signs in to the source backend under: 066's resolver for the program's platform,
    /// Android on Google Play with the Russian networks' sign-ins (standalone, Mail.ru, Odnoklassniki, OneConnect,
    /// Vkontakte), which 066's PlatformsClientTypeNameProvider needs and 066's module leaves to the platform.
    /// </summary>
    public class MigrationClientTypeModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<RuGooglePlatformsClientTypeResolver>().As<IPlatformsClientTypeResolver>();
        }
    }
}
