/*
 * Registers the settings API with Autofac as one shared instance per lifetime scope tagged
 * "Authenticated". The language builder gets Autofac's default of a new instance per resolve.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.GameSettings.Api;
using BRITEVEX.GameSettings.Model.Setting.Language;

namespace BRITEVEX.GameSettings.Bootstrap
{
  public class GameSettingsModule : IModuleBootstrapper
  {
    public void Register(Autofac.ContainerBuilder builder)
    {
      builder.RegisterType<GameSettingsApi>().As<IGameSettingsApi>().InstancePerMatchingLifetimeScope("Authenticated");

      builder.RegisterType<LanguageModelBuilder>().As<ILanguageModelBuilder>();
    }
  }
}
