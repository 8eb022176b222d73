/*
 * Registers TrophiesApi with Autofac as ITrophiesApi, using Autofac's default per-dependency
 * lifetime.
 */
using Autofac;
using BRITEVEX.Trophies.Services.Api;

namespace BRITEVEX.Trophies.Services.Bootstrapper
{
    public static class TrophiesServicesConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<TrophiesApi>().As<ITrophiesApi>();
        }
    }
}
