/*
 * Creates scenes from paths passed to ResourceUtils unchanged, and records each one so Dispose can
 * dispose any still alive. Disposal also cancels the token, after which a failing Create returns
 * null instead of rethrowing.
 */
using ContentSystem.Scenes;

using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.MiniGames.Infra
{
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Threading;

  using Monosyne.Scene.V3;

  using NewMinigameEngine.Core;

  using ResourcesLoading;

  internal class MiniGameSceneFactory : ISceneFactory, System.IDisposable
  {
    private readonly SceneFactory _sceneFactory;
    private readonly CancellationTokenSource _cancellationToken;
    private readonly List<AbstractNode> _createdScenes;

    public MiniGameSceneFactory(SceneFactory sceneFactory)
    {
      _sceneFactory = sceneFactory;
      _cancellationToken = new CancellationTokenSource();
      _createdScenes = new List<AbstractNode>();
    }

    public AbstractNode Create(string path)
    {
      try
      {
        var data = ResourceUtils.CreateAndInitializeExt(_sceneFactory, path);
        _createdScenes.Add(data);
        return data;
      }
      catch (System.Exception ex)
      {
        if (!_cancellationToken.IsCancellationRequested)
        {
          throw ex;
        }

        return null;
      }
    }

    public void Dispose()
    {
      _cancellationToken.Cancel();

      foreach (var scene in _createdScenes)
      {
        if (!scene.IsDisposed)
        {
          // Breaking here when a debugger is attached shows which scenes were left undisposed by
          // their users; the list is not cleared, so a second Dispose checks them again.
          if (Debugger.IsAttached)
          {
            Debugger.Break();
          }

          scene.Dispose();
        }
      }
    }
  }
}
