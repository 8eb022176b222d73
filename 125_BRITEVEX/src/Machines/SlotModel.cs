/*
 * Two plain data holders with public fields and no logic. One carries everything a slot component
 * needs about its game: its parent controller, scene nodes, ids, view contexts, start response,
 * environment, offline options and DI scope. The other groups the resource, scene and UI factories
 * for machines.
 */
namespace BRITEVEX.Machines {
  using BRITEVEX.AutofacExtensions.Factories;
  using BRITEVEX.Machines.Networking.Model;
  using BRITEVEX.Machines.Resources;

  /// <summary>
  /// Fields are set by whoever builds the component, and nothing here checks that they are filled.
  /// </summary>
  public class SlotComponentContent {
    public SF.Common.Controllers.Infra.ControllerBase Parent;
    public Monosyne.Scene.V3.ContainerNode Canvas;
    public int GameId;
    public int ResourceId;
    public long ContestId;
    public SF.Common.UI.IViewContext GameViewContext;
    public SF.Common.UI.IViewContext GlobalViewContext;
    public Controllers.SlotScenes Scenes;
    public StartGameResponseEx StartGameResponse;
    public Slots.Components.Infra.GameEnvironment GameEnvironment;
    public Monosyne.Scene.V3.ContainerNode GameView;
    public BRITEVEX.Shared.GameMode.OfflineModeOptions OfflineModeOptions;
    public int GameNumber;
    public Autofac.ILifetimeScope Scope;
    public bool IsW4;
  }

  /// <summary>
  /// container class for resource factories, containing resources such as view controls, services, or game-specific layouts
  /// </summary>
  public class SlotModel {
    public MachinesResourceFactory ResourceFactory;
    public MachinesSceneFactory SceneFactory;
    public MachinesUIFactory MachinesUIFactory;
  }
}
