/*
 * Registers the Adventures feature's controllers, popups, views, services and commands with an
 * Autofac container through IModuleBootstrapper. Controllers and views are ExternallyOwned, so the
 * container never disposes them and whoever resolves them owns their disposal. Data-holding
 * services are shared once per lifetime scope tagged "Authenticated", except the progress service,
 * which lives per "Game" scope. The service and the arena components get a real or stub
 * implementation, chosen by whether the Adventures feature is enabled.
 */
using Autofac;
using EventBus.Extensions.Commands;
using SF.Common.Settings;
using BRITEVEX.Adventures.API.API;
using BRITEVEX.Adventures.Command;
using BRITEVEX.Adventures.Command.Binder;
using BRITEVEX.Adventures.Controller;
using BRITEVEX.Adventures.Controller.Machines;
using BRITEVEX.Adventures.Controller.Machines.Controller;
using BRITEVEX.Adventures.Controller.Popups;
using BRITEVEX.Adventures.Model;
using BRITEVEX.Adventures.Service;
using BRITEVEX.Adventures.View;
using BRITEVEX.Adventures.View.Machine;
using BRITEVEX.Adventures.View.Map;
using BRITEVEX.Adventures.View.Popups;
using BRITEVEX.Adventures.Widget;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Arena;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Adventures
{
  public class AdventuresModule : IModuleBootstrapper
  {
    public void Register(ContainerBuilder builder)
    {
      // Exposed only as IFeatureModuleStartable, so it cannot be resolved by its concrete type.
      builder.RegisterType<AdventureModuleStarter>().As<IFeatureModuleStartable>();
      builder.RegisterType<AdventuresMapController>().ExternallyOwned();
      builder.RegisterType<AdventuresMapProcessor>().ExternallyOwned();
      builder.RegisterType<AdventuresViewSwitcher>().ExternallyOwned();
      builder.RegisterType<AdventuresProgressController>().ExternallyOwned();
      builder.RegisterType<AdventuresPowerUpMapController>().ExternallyOwned();
      builder.RegisterType<AdventurePowerUpProgressController>().ExternallyOwned();
      builder.RegisterType<AdventurePanelActivationController>().ExternallyOwned();
      builder.RegisterType<GetAdventurePowerUpPaymentPageCommand>().ExternallyOwned();
      builder.RegisterType<BuildMapBackgroundCommand>().ExternallyOwned();

      // One instance per "Authenticated" scope; in Autofac, resolving it from a scope that neither
      // has that tag nor sits under one that does throws.
      builder.RegisterType<AdventuresModelBuilder>().InstancePerMatchingLifetimeScope("Authenticated");
      // Unlike its neighbours this one is tied to the "Game" scope, so its state lasts only as
      // long as that scope.
      builder.RegisterType<AdventuresProgressService>().InstancePerMatchingLifetimeScope("Game");
      builder.RegisterType<AdventuresMapProgressService>().InstancePerMatchingLifetimeScope("Authenticated");
      builder.RegisterType<AdventuresSettings>().InstancePerMatchingLifetimeScope("Authenticated");
      builder.RegisterType<AdventuresApi>().As<IAdventuresApi>().InstancePerMatchingLifetimeScope("Authenticated");
      // IsFeatureOn is passed as the condition choosing between AdventuresService and
      // AdventuresServiceStub; it reads the feature provider from the resolving context.
      builder.RegisterBasedOnCondition<IAdventuresService, AdventuresService, AdventuresServiceStub>(IsFeatureOn).InstancePerMatchingLifetimeScope("Authenticated");
      builder.RegisterType<AdventuresMissionSelectorController>().ExternallyOwned();
      builder.RegisterType<AdventuresMissionCompleteController>().ExternallyOwned();
      builder.RegisterType<AdventuresMachineCompleteController>().ExternallyOwned();
      builder.RegisterType<AdventuresPaystationController>().ExternallyOwned();
      builder.RegisterType<AdventuresTimeoutController>().ExternallyOwned();
      // ISlimArenaComponent and IArenaComponent are separate registrations, each choosing the real
      // component or the stub by GameFeature.Adventures.
      builder.RegisterBasedOnFeature<ISlimArenaComponent, AdventuresArenaComponent, AdventuresArenaComponentStub>(GameFeature.Adventures).ExternallyOwned();
      builder.RegisterBasedOnFeature<IArenaComponent, AdventuresArenaComponent, AdventuresArenaComponentStub>(GameFeature.Adventures).ExternallyOwned();
      builder.RegisterType<AdventureModuleRootController>().ExternallyOwned();
      builder.RegisterType<AdventurePanelActivationController>().ExternallyOwned();
      builder.RegisterType<AdventuresWidgetActivationController>().ExternallyOwned();
      builder.RegisterType<AdventuresAssetsPreloadController>().ExternallyOwned();
      builder.RegisterType<AdventuresWidgetView>().ExternallyOwned();
      builder.RegisterType<AdventuresWidgetController>().ExternallyOwned();
      builder.RegisterType<AdventuresCommunicationController>().ExternallyOwned();
      builder.RegisterType<AdventureInfoScreenController>().ExternallyOwned();

      // One shared binder, resolvable both as IEventBusCommandsBinder and as itself; with
      // SingleInstance both resolve to the same object.
      builder.RegisterType<AdventuresCommandBinder>().As<IEventBusCommandsBinder>().AsSelf().SingleInstance();
      // No lifetime is given, so Autofac's default applies and each resolve creates a new command.
      builder.RegisterType<GetAdventuresMachineIconUrlCommand>().As<IEventBusCommand>().AsSelf();
      
      RegisterViews(builder);
    }
    
    /// <summary>
    /// Popups and screen views; each is ExternallyOwned, leaving disposal to the controller that
    /// creates it.
    /// </summary>
    private void RegisterViews(ContainerBuilder builder)
    {
      builder.RegisterType<AdventuresWidgetView>().ExternallyOwned();
      
      builder.RegisterType<AdventuresMachineCompletePopup>().ExternallyOwned();
      builder.RegisterType<AdventuresMachineEnterPopup>().ExternallyOwned();
      builder.RegisterType<AdventuresMissionCompletePopup>().ExternallyOwned();
      builder.RegisterType<AdventuresPaystationPopup>().ExternallyOwned();
      builder.RegisterType<AdventuresPowerUpInfoPopup>().ExternallyOwned();
      builder.RegisterType<AdventuresSelectionPopup>().ExternallyOwned();
      builder.RegisterType<AdventuresTimeoutPopup>().ExternallyOwned();

      builder.RegisterType<AdventuresIntroView>().ExternallyOwned();
      builder.RegisterType<AdventuresMapGameStation>().ExternallyOwned();
      builder.RegisterType<AdventuresMapMiniGameStationView>().ExternallyOwned();
      builder.RegisterType<AdventuresMapPayStation>().ExternallyOwned();
      builder.RegisterType<AdventuresMapPrizeStation>().ExternallyOwned();
      builder.RegisterType<AdventuresMapView>().ExternallyOwned();
      builder.RegisterType<AdventuresPayStationTooltip>().ExternallyOwned();
      
      builder.RegisterType<AdventuresProgressPanel>().ExternallyOwned();
      builder.RegisterType<AdventuresJackpotWheelView>().ExternallyOwned();

      builder.RegisterType<AdventureInfoScreen>().ExternallyOwned();
    }

    /// <summary>
    /// Resolves IFeatureProvider at the moment the conditional registration needs it and asks
    /// whether the Adventures segment is enabled.
    /// </summary>
    private static bool IsFeatureOn(IComponentContext ctx)
    {
      return ctx.Resolve<IFeatureProvider>().IsSegmentIdEnabled(GameFeature.Adventures);
    }
  }
}
