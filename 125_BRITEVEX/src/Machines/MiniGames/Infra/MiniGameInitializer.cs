/*
 * Sets up a mini game by its id, taking one of two paths decided by the type the factory reports.
 * A new-engine game is taken ready-made from the preloader result, initialised and wrapped in
 * MiniGameNewEngineAdapter. An old-engine game is created by the factory and initialised directly.
 * Both paths resolve Game, MachineScreenController and UIFactory from _scope when it is set, else
 * from the injected lifetime scope.
 */
using NewMinigameEngine.Core;

using SF.Common.View;
using Navigator = BRITEVEX.Arena.Navigator;

namespace BRITEVEX.Machines.MiniGames.Infra
{
  using System.Reflection;
  using Autofac;

  using Bind;

  using CommonViews.Items;

  using Controllers.PreloaderResults;

  using Monosyne;
  using Monosyne.Scene.V3;

  // using Networking.Api; (a namespace the program does not hold; nothing of it is used here)

  using BRITEVEX.PetBook.Api;

  using UIElements.Containers;

  using View.Utils;

  using XBridge;
  using XBridge.Api;

  using ResourcesLoading;

  public class MiniGameInitializer
  {
    private readonly IMiniGameFactory _miniGameFactory;
    private readonly ILifetimeScope _lifeTimeScope;
    private readonly Navigator _navigator;
    /// <summary>
    /// May be null; then the lifetime scope is used for resolves, while the old-engine path still
    /// passes this value to the factory.
    /// </summary>
    private ILifetimeScope _scope;

    public MiniGameInitializer(IMiniGameFactory miniGameFactory, ILifetimeScope lifeTimeScope, Navigator navigator, ILifetimeScope scope)
    {
      _miniGameFactory = miniGameFactory;
      _lifeTimeScope = lifeTimeScope;
      _navigator = navigator;
      _scope = scope;
    }

    public IMiniGame Init(int gameId, ContainerNode canvas, BonusPreloaderResultBase preloaderResult, IMiniGameApi miniGameApi)
    {
      var gameType = _miniGameFactory.GetMinigameType(gameId);

      // The old-engine check runs first, so a type assignable to both bases takes the old path; a
      // type assignable to neither raises NotSupportedException naming it.
      if (typeof(IMiniGameEngine).GetTypeInfo().IsAssignableFrom(gameType.GetTypeInfo()))
      {
        return InitializeOldEngineGame(gameId, canvas, preloaderResult, miniGameApi);
      }

      if (typeof(MiniGameBaseNewEngine).GetTypeInfo().IsAssignableFrom(gameType.GetTypeInfo()))
      {
        return InitializeNewEngineGame(canvas, preloaderResult, miniGameApi);
      }

      throw new System.NotSupportedException(gameType.Name);
    }

    private IMiniGame InitializeNewEngineGame(ContainerNode canvas, BonusPreloaderResultBase preloaderResult, IMiniGameApi miniGameApi)
    {
      // The cast throws InvalidCastException if the preloader did not produce a
      // NewBonusPreloaderResult; the same holds for BonusPreloaderResult on the old path.
      var newPreloaderResult = (NewBonusPreloaderResult)preloaderResult;

      var miniGame = newPreloaderResult.MiniGameInstance;
      var lifeScope = _scope ?? _lifeTimeScope;
      miniGame.Init(
        lifeScope.Resolve<Game>(),
        lifeScope.Resolve<MachineScreenController>(),
        lifeScope.Resolve<UIFactory>(),
        canvas,miniGameApi);

      return new MiniGameNewEngineAdapter(newPreloaderResult);
    }

    private IMiniGameEngine InitializeOldEngineGame(int gameId, ContainerNode canvas, BonusPreloaderResultBase preloaderResult, IMiniGameApi miniGameApi)
    {
      var oldPreloaderResult = (BonusPreloaderResult)preloaderResult;

      var miniGame = _miniGameFactory.GetMinigame<IMiniGameEngine>(gameId, _scope);
      miniGame.GameId = gameId;
      var lifeScope = _scope ?? _lifeTimeScope;
      miniGame.Init(
        lifeScope.Resolve<Game>(),
        oldPreloaderResult,
        lifeScope.Resolve<MachineScreenController>(),
        lifeScope.Resolve<UIFactory>(),
        miniGameApi,
        canvas,
        _navigator);

      return miniGame;
    }
  }
}
