/*
 * Runs a room-matching session over an Ixtalor connection. Init creates a flow id. StartMatching
 * builds the request parameters, then repeatedly creates a fresh connection, initializes the
 * feature sub-services on it and connects, until it succeeds or retries run out. Connection events
 * are marshalled onto the game thread and raised again. Failure, cancellation, Disconnect, a
 * dropped connection and Dispose each tear down the sub-services first, then the connection, and
 * clear Matched. Init must precede StartMatching, and Dispose undoes Init.
 */
using System;
using BRITEVEX.Ixtalor.Api.Service;
using BRITEVEX.SocialLift.Model;
using XLog;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using BRITEVEX.Contracts.Session;
using Monosyne.Ext;
using Monosyne.Threading;
using SF.Common.Logging;
using DynamicConfig;

namespace BRITEVEX.SocialLift.Service
{
  public class SocialLiftService : ISocialLiftService, IDisposable
  {
    /// <summary>
    /// These constants are the keys of the matching parameter dictionary sent with Connect.
    /// </summary>
    private const string UserIdField = "userId";
    private const string SessionIdField = "sessionId";
    private const string MachineIdRequestFieldId = "machineId";
    private const string ConfigNameFieldId = "configName";
    private const string FlowGuidFieldId = "flowGuid";
    private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SocialLiftService));

    private readonly IThreadEnvironment _gameThreadEnvironment;
    private readonly IGameSession _gameSession;
    private readonly IxtalorServiceFactory.Factory _ixtalorServiceFactory;

    private IIxtalorService _ixtalorService;
    private readonly ISocialLiftRoomService _service;
    private readonly ISocialLiftBonusGameService _socialLiftBonusService;
    private readonly ISocialLiftInactiveStateService _inactiveStateService;
    private readonly ISocialLiftBigMegaWinService _bigMegaWinService;
    private readonly ISocialLiftEmojiService _emojiService;
    private readonly ISocialLiftOnFireService _onFireService;
    private readonly ISocialLiftBoardService _boardService;
    private readonly int _retries;
    private bool _matched;
    /// <summary>
    /// _flowGuid is created by each Init and sent with every matching request until Dispose sets it
    /// to an empty string.
    /// </summary>
    private string _flowGuid;
    private bool _inited;

    public ISocialLiftRoomService Room => _service;

    public event Action Connected = delegate { };
    public event Action ConnectionLost = delegate { };
    public event Action ConnectionResumed = delegate { };
    public event Action ConnectionRetried = delegate { };
    public event Action ConnectionInterrupted = delegate { };
    public event Action<string> MessageReceived = delegate { };
    public bool Matched => _matched;
    public ISocialLiftBonusGameService SocialBonus => _socialLiftBonusService;
    public ISocialLiftInactiveStateService InactiveState => _inactiveStateService;
    public ISocialLiftBigMegaWinService BigMegaWinService
    {
      get => _bigMegaWinService;
    }

    public ISocialLiftEmojiService EmojiService
    {
      get => _emojiService;
    }

    public ISocialLiftOnFireService OnFireService
    {
      get => _onFireService;
    }

    public ISocialLiftBoardService BoardService => _boardService;

    public SocialLiftService(IThreadEnvironment gameThreadEnvironment, 
                             IGameSession gameSession, 
                             IxtalorServiceFactory.Factory ixtalorServiceFactory, 
                             ISocialLiftRoomService roomService, 
                             ISocialLiftBonusGameService socialLiftBonusService, 
                             ISocialLiftInactiveStateService inactiveStateService, 
                             ISocialLiftBigMegaWinService bigMegaWinService,
                             ISocialLiftEmojiService emojiService,
                             ISocialLiftOnFireService onFireService,
                             ISocialLiftBoardService boardService, 
                             IDynamicConfig dynamicConfig)
    {
      _gameThreadEnvironment = gameThreadEnvironment;
      _gameSession = gameSession;
      _ixtalorServiceFactory = ixtalorServiceFactory;
      _service = roomService;
      _socialLiftBonusService = socialLiftBonusService;
      _inactiveStateService = inactiveStateService;
      _bigMegaWinService = bigMegaWinService;
      _emojiService = emojiService;
      _onFireService = onFireService;
      _boardService = boardService;

      // The loop below is a do-while, so at least one attempt is made even when this value is 0 or
      // negative. For example, a value of 3 allows attempts with counters 3, 2 and 1.
      _retries = dynamicConfig.Get<int>("ixtalor:match_retry_count");
    }

    public void Init()
    {
      _inited = true;
      _flowGuid = Guid.NewGuid().ToString();
    }

    public Task StartMatching(int machineId, CancellationToken cancellationToken)
    {
      // When not initialized, the method logs and returns a completed task, so the caller cannot
      // tell from the task that no matching happened.
      if (!_inited)
      {
        Log.Error($"{nameof(SocialLiftService)} is not initiated");
        return Task.CompletedTask;
      }

      Log.Info(LogCategory.Feature, "MatchingStarted");

      // StartMatching is not async, so an exception from this mapping lookup is thrown from
      // StartMatching itself rather than through the returned task.
      var matchingParams = new Dictionary<string, object>
      {
        {UserIdField, _gameSession.UserId},
        {SessionIdField, _gameSession.SessionId},
        {MachineIdRequestFieldId, machineId},
        {ConfigNameFieldId, SocialLiftConstants.SocialLiftGameTypeMapping[machineId]},
        {FlowGuidFieldId, _flowGuid}
      };

      return StartMatchingInternal(matchingParams, machineId, cancellationToken);
    }

    private async Task StartMatchingInternal(Dictionary<string, object> matchingParams, int machineId, CancellationToken cancellationToken)
    {
      try
      {
        var authRetries = _retries;
        var connectResult = IxtalorConnectionResult.Failed();
        do
        {
          // Each attempt creates a new connection and initializes the services again. A failed
          // attempt disposes both, so the next one starts clean.
          InitializeIxtalorService();
          await InitializeServices(machineId, cancellationToken);
          
          // A null RoomModel after Room.Initialize ends matching at once: there is no connect and
          // no retry, and _matched keeps its previous value.
          if (this.Room.RoomModel == null)
          {
            DisposeServices();
            DisposeIxtalorService();
            return;
          }

          Log.Info(LogCategory.Feature, $"There left {authRetries} of {_retries} the try to match and auth");
          connectResult = await _ixtalorService.Connect(SocialLiftConstants.SocialLiftGameTypeMapping[machineId],
            matchingParams, cancellationToken);

          if (connectResult.IsSuccessful)
          {
            _matched = true;
            Log.Info(LogCategory.Feature, $"IxtalorConnectionSuccess");
          }
          else
          {
            DisposeServices();
            DisposeIxtalorService();
            _matched = false;
            Log.Error(LogCategory.Feature, $"IxtalorConnectionFailed {connectResult.Exception}");
          }

          // The counter is decremented after every attempt. With _retries at 1, the first failure
          // ends the loop with counter 0 and _matched false.
          authRetries--;
        } while (!connectResult.IsSuccessful && authRetries > 0);
      }
      catch (TaskCanceledException)
      {
        _matched = false;
        DisposeServices();
        DisposeIxtalorService();
        Log.Info(LogCategory.Feature, $"Connect was cancelled dy token");
      }
    }

    /// <summary>
    /// The three synchronous initializers run first, then Emoji and Room are awaited. OnFire
    /// receives the room service and is initialized only after Room.Initialize completes. Board
    /// comes last.
    /// </summary>
    private async Task InitializeServices(int machineId, CancellationToken cancellationToken)
    {
      SocialBonus.Initialize(_ixtalorService);
      InactiveState.Initialize(_ixtalorService);
      BigMegaWinService.Initialize(_ixtalorService);
      await EmojiService.Initialize(_ixtalorService, cancellationToken);
      await Room.Initialize(_ixtalorService, machineId);
      OnFireService.Initialize(_ixtalorService, _service, cancellationToken);
      BoardService.Initialize(_ixtalorService);
    }

    public async Task Disconnect()
    {
      // _matched is cleared even when there is no connection. The server disconnect is awaited
      // before local teardown.
      _matched = false;
      if (_ixtalorService != null)
      {
        await _ixtalorService.Disconnect();

        DisposeServices();
        DisposeIxtalorService();
      }
    }

    private void InitializeIxtalorService()
    {
      _ixtalorService = _ixtalorServiceFactory();
      // Both Disconnected and Disposing lead to OnIxtalorDisconnected, so either one tears down
      // this connection.
      _ixtalorService.Disconnected += OnIxtalorDisconnected;
      _ixtalorService.Disposing += OnIxtalorDisconnected;
      _ixtalorService.Connected += OnConnected;
      _ixtalorService.ConnectionLost += OnConnectionLost;
      _ixtalorService.ConnectionRetried += OnConnectionRetried;
      _ixtalorService.ConnectionResumed += OnConnectionResumed;
      _ixtalorService.ConnectionInterrupted += OnConnectionInterrupted;
      _ixtalorService.MessageReceived += OnMessageReceived;
    }

    private void OnConnected()
    {
      // Each connection callback is passed to the game thread through MarshalAsync, so subscribers
      // of this class's events run there rather than on the caller's thread.
      _gameThreadEnvironment.MarshalAsync(() => Connected());
    }

    private void OnConnectionResumed()
    {
      _gameThreadEnvironment.MarshalAsync(() => ConnectionResumed());
    }

    private void OnConnectionRetried()
    {
      _gameThreadEnvironment.MarshalAsync(() => ConnectionRetried());
    }

    private void OnConnectionLost()
    {
      _gameThreadEnvironment.MarshalAsync(() => ConnectionLost());
    }

    private void OnConnectionInterrupted()
    {
      _gameThreadEnvironment.MarshalAsync(() => ConnectionInterrupted());
    }

    private void OnMessageReceived(string type)
    {
      _gameThreadEnvironment.MarshalAsync(() => MessageReceived(type));
    }

    private void DisposeIxtalorService()
    {
      // Handlers are removed before Dispose, so the Disposing event raised during it does not run
      // OnIxtalorDisconnected again.
      if (_ixtalorService != null)
      {
        _ixtalorService.Disconnected -= OnIxtalorDisconnected;
        _ixtalorService.Disposing -= OnIxtalorDisconnected;
        _ixtalorService.Connected -= OnConnected;
        _ixtalorService.ConnectionLost -= OnConnectionLost;
        _ixtalorService.ConnectionRetried -= OnConnectionRetried;
        _ixtalorService.ConnectionResumed -= OnConnectionResumed;
        _ixtalorService.ConnectionInterrupted -= OnConnectionInterrupted;
        _ixtalorService.MessageReceived -= OnMessageReceived;
        _ixtalorService.Dispose();
        _ixtalorService = null;
      }
    }

    private void DisposeServices()
    {
      // The sub-services are disposed in a fixed order, Room first. Every teardown path calls this
      // before DisposeIxtalorService.
      Room.Dispose();
      SocialBonus.Dispose();
      InactiveState.Dispose();
      BigMegaWinService.Dispose();
      EmojiService.Dispose();
      OnFireService.Dispose();
      BoardService.Dispose();
    }

    /// <summary>
    /// With no connection, LeaveRoom logs a warning and returns a completed task instead of
    /// sending.
    /// </summary>
    public Task LeaveRoom(CancellationToken cancellationToken, SocialLiftLeaveReasons leaveReason)
    {
      if (_ixtalorService != null)
      {
        var dto = new BRITEVEX.SocialLift.Api.Dtos.Request.SocialLiftLeaveRoomDto
        {
          userId = _gameSession.UserId,
          reason = leaveReason.Value
        };

        return _ixtalorService.Send("LEAVE_ROOM", dto, cancellationToken);
      }
      else
      {
        Log.Warn("ixtalorService is null");
        return Task.CompletedTask;
      }
    }

    /// <summary>
    /// Can run during DisposeIxtalorService via Disposing only if handlers were still attached; it
    /// disposes services and connection itself.
    /// </summary>
    private void OnIxtalorDisconnected()
    {
      // The connection present when the event fired is captured and compared on the game thread.
      // For example, if attempt one's connection A fails and attempt two creates B, a queued
      // callback from A finds B in the field and does nothing.
      var service = _ixtalorService;
      _gameThreadEnvironment.MarshalAsync(() =>
      {
        if (service == null || service != _ixtalorService)
        {
          return;
        }

        _matched = false;
        Log.Info("OnIxtalorDisconnected");

        DisposeServices();
        DisposeIxtalorService();
      });
    }

    /// <summary>
    /// Dispose fully resets the service: after it, StartMatching logs an error until Init is called
    /// again.
    /// </summary>
    public void Dispose()
    {
      DisposeServices();
      DisposeIxtalorService();
      _matched = false;
      _inited = false;
      _flowGuid = String.Empty;
    }
  }
}
