/*
 * Scene-factory extension that creates a node, requires the factory to be a MachinesSceneFactory,
 * gives the node a default id derived from its path and wraps any failure.
 */
namespace BRITEVEX.Machines.Utils {
  using System;

  using ContentSystem.Scenes;

  using Monosyne.Components;
  using Monosyne.Scene.V3;

  using BRITEVEX.Machines.Resources;

  public static class ResourceUtils {
    public static T CreateAndInitializeExt<T>(this SceneFactory factory, String path) where T : AbstractNode {
      return (T)factory.CreateAndInitializeExt(path);
    }

    public static AbstractNode CreateAndInitializeExt(this SceneFactory factory, String path) {
      // A factory of another type is rejected with ArgumentNullException, even when it isn't null.
      if (!(factory is MachinesSceneFactory))
        throw new ArgumentNullException("MachinesSceneFactory is null");

      try {
        AbstractNode node = factory.CreateAndInitialize<AbstractNode>(path);
        // A node that isn't a GameComponent fails this cast and ends in the wrapping catch below.
        GameComponent gameComponent = (GameComponent)node;
        // An existing id is kept. Otherwise path "a.b" gives id "CreateAndInitializeExt:a_b".
        gameComponent.Id = gameComponent.Id ?? "CreateAndInitializeExt:" + path.Replace(".", "_");

        return node;
      }
      catch (Exception e) {
        // Every failure becomes a plain Exception whose message embeds the original exception's
        // text; the original is not kept as the inner exception.
        throw new Exception($"Resource not downloaded {e}");
      }
    }
  }
}
