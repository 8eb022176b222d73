using NewMinigameEngine.Core;

using SF.Common.Logging;

using BRITEVEX.Machines.Controllers.PreloaderResults;

namespace BRITEVEX.Machines.MiniGames.Infra
{
  using GameNRE.Model;

  using System.Threading.Tasks;

  using Autofac;

  using Bind;

  using Monosyne;
  using Monosyne.Scene.V3;

  // using Networking.Api; (a namespace the program does not hold; nothing of it is used here)

  // using Segmentation.Common; (a namespace the program does not hold; nothing of it is used here)

  using ResourcesLoading;
  using XLog;

  /// <summary>
  /// Wraps a new-engine game so it can be started and awaited like an old-engine one through
  /// IMiniGame.
  /// </summary>
  public class MiniGameNewEngineAdapter : IMiniGame, System.IDisposable
  {
    private static readonly Logger Log = LogManager.Default.GetLogger("MiniGameNewEngineAdapter");

    private readonly MiniGameBaseNewEngine _miniGame;
    private readonly CommonResponse _startResponse;

    public int GameId { get; set; }
    private readonly TaskCompletionSource<MiniGameResult> _completionSource = new TaskCompletionSource<MiniGameResult>();
    public Task<MiniGameResult> Result => _completionSource.Task;

    public MiniGameNewEngineAdapter(NewBonusPreloaderResult result)
    {
      _miniGame = result.MiniGameInstance;
      _startResponse = result.StartResponse;
    }

    /// <summary>
    /// async void: every failure of the game task is caught here and completes Result, so nothing
    /// escapes to the synchronization context.
    /// </summary>
    public async void Start()
    {
      // A restored start response resumes the round in progress instead of starting a fresh one.
      var task = _startResponse.GetState() == BonusState.Restored
        ? _miniGame.OnRestore()
        : _miniGame.OnStart();

      try
      {
        await task;

        Log.Info(LogCategory.Machine, $"Bonus game #{GameId} is completed successfully");
        _completionSource.SetResult(new MiniGameResult(_miniGame.IsShare, lastBonusResponse: _miniGame.LastBonusResponse, lastScatterResponse: _miniGame.LastScatterResponse));
      }
      catch (System.OperationCanceledException ex)
      {
        Log.Info(LogCategory.Machine, $"Bonus game #{GameId} is cancelled", ex);
        // Cancellation still completes Result, with no share and no error flag, so awaiting
        // callers are not left hanging.
        _completionSource.SetResult(new MiniGameResult(false, isError: false));
      }
      catch (System.Exception ex)
      {
        Log.Error(LogCategory.Machine, $"Bonus game #{GameId} failed", ex);
        _completionSource.SetResult(new MiniGameResult(false, isError: true));
      }
    }

    public void Dispose()
    {
      _miniGame.Dispose();
    }
  }
}
