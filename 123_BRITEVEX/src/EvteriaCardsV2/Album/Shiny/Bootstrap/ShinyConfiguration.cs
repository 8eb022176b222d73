/*
 * Registers the shiny-album types with an Autofac container builder, mapping the load command,
 * storage, service, builder and provider to their interfaces. Apart from storage, each one is
 * created anew per resolve under Autofac's default lifetime.
 */
using Autofac;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Command;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Provider;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Service;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Storage;

namespace BRITEVEX.SlotoCardsV2.Album.Shiny.Bootstrap
{
    public class ShinyConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<LoadShinyInfoCommand>()
                .As<ILoadShinyInfoCommand>();
            // One shared instance serves both storage interfaces, so whatever the provider writes
            // through the mutable one is what readers of the other see.
            builder.RegisterType<ShinyInfoStorage>()
                .As<IShinyInfoStorage>()
                .As<IShinyInfoStorageMutable>()
                .SingleInstance();
            
            builder.RegisterType<ShinyInfoService>()
                .As<IShinyInfoService>();
            
            builder.RegisterType<ShinyInfoBuilder>()
                .As<IShinyInfoBuilder>();
            builder.RegisterType<ShinyInfoProvider>()
                .As<IShinyInfoProvider>();
        }
    }
}
