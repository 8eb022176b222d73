// Stand-in for the framework's collectibles (cards) settings (BRITEVEX.Shared.Collectibles.Settings.CollectiblesSettings):
// the address of the cards crafting video, as the settings give it.
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Shared.Collectibles.Settings
{
    public class CollectiblesSettings
    {
        public string CraftingVideoUrl { get; set; }
    }

    public class CollectiblesSettingsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CollectiblesSettings>().AsSelf().SingleInstance();
        }
    }
}
