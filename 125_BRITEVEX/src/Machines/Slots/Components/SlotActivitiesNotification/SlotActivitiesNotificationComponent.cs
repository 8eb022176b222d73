/*
 * Evaluates a set of named slot-activity predicates against the latest spin response and a shared
 * model of finished activities, then publishes the resulting SlotActivityContext as
 * SlotActivitiesUpdated. The model is reset when a request starts and marked reels-stopped and
 * popups-finished when a spin response is handled. Completion events matched through
 * SlotActivityEventComparers also update it. A timer started on entering Idle and stopped on
 * leaving it republishes when it elapses. Module minigame messages toggle a flag. The result
 * computed when InitGame exits resolves the GetInitialSlotActivities request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Controllers.Infra.Events;
using Core.Utils;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Subscribe;
using EventBus.Serializable;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.Constants;
using BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.NotificationPredicates;
using BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.Utility;
using BRITEVEX.Machines.Slots.Components.Utils;
using IEvent = Core.Controllers.Infra.Events.IEvent;

namespace BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification;

public class SlotActivitiesNotificationComponent : SlotComponentBase, IEventHandler
{
    private readonly global::EventBus.IEventBusService _eventBusService;
    private readonly List<IDisposable> _subscriptions = new();
    /// <summary>
    /// Ids of module minigames currently running. Each id is kept only once, so one finish message
    /// clears it.
    /// </summary>
    private readonly List<string> _activeModuleMiniGames = new();

    /// <summary>
    /// CalculateSlotActivitiesInfo indexes all seven keys, so each must stay present. A predicate
    /// set under any other key is still evaluated, but its result is not passed on.
    /// </summary>
    private readonly Dictionary<string, ISlotActivityEvaluatorPredicate> _slotActivityEvaluators = new()
    {
        { SlotActivityConstants.AreFreespinsActive, new IsFreespinsPredicate() },
        { SlotActivityConstants.AreRespinsActive, new IsRespinPredicate() },
        { SlotActivityConstants.AreAnyBonusesActive, new IsBonusPredicate() },
        { SlotActivityConstants.AreAnyMinigamesActive, new IsMinigamePredicate() },
        { SlotActivityConstants.AreAnyPopupsLeft, new AreAnyPopupsLeftPredicate() },
        { SlotActivityConstants.AreAnyModulesMinigameActive, new IsModuleMiniGamePredicate() },
        { SlotActivityConstants.IsReelsStopped, new IsReelsStoppedPredicate() }
    };

    /// <summary>
    /// MarkCurrentSlotActivityFinishedByEvent uses each key here to index
    /// _slotActivityOnEventDtoActions. Any key added here therefore needs a matching action, or the
    /// lookup throws KeyNotFoundException.
    /// </summary>
    public Dictionary<string, EventTypeComparer> SlotActivityEventComparers = new()
    {
        {
            SlotActivityEventHandlersConstants.OnFreespinsEndedEventTypeId,
            new EventTypeComparer(typeof(EndFreeSpinPopupCompleteEvent))
        },
        {
            SlotActivityEventHandlersConstants.OnRespinsEndedEventTypeId,
            new EventTypeComparer(typeof(EndRespinPopupCompleteEvent))
        },
        {
            SlotActivityEventHandlersConstants.OnBonusEndedEventTypeId,
            new EventTypeComparer(typeof(EndBonusPopupCompleteEvent))
        },
        {
            SlotActivityEventHandlersConstants.OnMinigameEndedEventTypeId,
            new EventTypeComparer(typeof(MinigameCompleteEvent))
        }
    };

    /// <summary>
    /// Model updates per completion event. The count increments let the bonus and minigame
    /// predicates compare raised triggers against finished ones.
    /// </summary>
    private readonly Dictionary<string, Action<SlotActivitiesModelDto>> _slotActivityOnEventDtoActions = new()
    {
        { SlotActivityEventHandlersConstants.OnFreespinsEndedEventTypeId, dto => dto.IsFreespinsEnd = true },
        {
            SlotActivityEventHandlersConstants.OnRespinsEndedEventTypeId,
            dto => dto.IsRespinsEnd = true
        },
        {
            SlotActivityEventHandlersConstants.OnBonusEndedEventTypeId,
            dto => dto.BonusGamesFinishedCount++
        },
        {
            SlotActivityEventHandlersConstants.OnMinigameEndedEventTypeId,
            dto => dto.MiniGamesFinishedCount++
        }
    };

    private GameTimer _timer;
    /// <summary>
    /// Single model instance shared with every predicate call and mutated in place. It is never
    /// replaced.
    /// </summary>
    private readonly SlotActivitiesModelDto _currentSlotActivities = new();
    private TaskCompletionSource<SlotActivitiesDto> _getInitialSlotActivitiesCompletionSource;
    private SlotActivitiesDto _initialSlotActivitiesDto;

    public SlotActivitiesNotificationComponent(global::EventBus.IEventBusService eventBusService)
    {
        _eventBusService = eventBusService;
    }

    public void SetPredicateForCondition(string condition, ISlotActivityEvaluatorPredicate predicate)
    {
        _slotActivityEvaluators[condition] = predicate;
        // Creates a fresh completion source on every call. InitGameExited resolves whichever one
        // is current at that time.
        _getInitialSlotActivitiesCompletionSource = new TaskCompletionSource<SlotActivitiesDto>();
    }

    protected override void OnInitialize()
    {
        // Created stopped, so it elapses only after IdleEntered starts it.
        _timer = new GameTimer(5000f, GameEnvironment.RootScene.GetFramePulse());
        _timer.Stop();
        _timer.Elapsed += OnElapsedTimer;
        GameEnvironment.GameStateMachine.MakeRequest.Entered += MakeRequestOnEntered;
        GameEnvironment.GameStateMachine.Idle.Entered += IdleEntered;
        GameEnvironment.GameStateMachine.Idle.Exited += IdleExit;
        GameEnvironment.GameStateMachine.InitGame.Exited += InitGameExited;
        _subscriptions.Add(_eventBusService.Subscribe<string>("BRITEVEX.MiniGameService", "HasModuleMiniGame",
            SetModuleMiniGameActive));
        _subscriptions.Add(_eventBusService.Subscribe<string>("BRITEVEX.MiniGameService", "ModuleMiniGameFinished",
            SetModuleMiniGameInactive));
        _subscriptions.Add(_eventBusService.SubscribeRequest<UnitSerializable, SlotActivitiesDto>("BRITEVEX.Machines",
            "GetInitialSlotActivities", GetInitialSlotActivities));
    }

    private async Task<SlotActivitiesDto> GetInitialSlotActivities(UnitSerializable unitSerializable,
        CancellationTokenSource cancellationToken)
    {
        // Only the first request waits for InitGame to exit. After that, the cached result is
        // returned immediately on every call.
        if (_initialSlotActivitiesDto == null)
        {
            _initialSlotActivitiesDto = await _getInitialSlotActivitiesCompletionSource.Task;
            _getInitialSlotActivitiesCompletionSource = new TaskCompletionSource<SlotActivitiesDto>();
        }

        return _initialSlotActivitiesDto;
    }

    private void SetModuleMiniGameInactive(string id)
    {
        _activeModuleMiniGames.Remove(id);
        // Removing an unknown id does nothing. The flag is recomputed from what remains: with {a,
        // b} running, finishing a keeps it true.
        _currentSlotActivities.HasModuleMiniGame = _activeModuleMiniGames.Count != 0;
        PublishSlotActivitiesEvent();
    }

    private void SetModuleMiniGameActive(string id)
    {
        if (!_activeModuleMiniGames.Contains(id))
        {
            _activeModuleMiniGames.Add(id);
        }

        // Does not publish. The next publish picks up the flag.
        _currentSlotActivities.HasModuleMiniGame = true;
    }

    protected override void OnDispose()
    {
        _timer.Elapsed -= OnElapsedTimer;
        GameEnvironment.GameStateMachine.MakeRequest.Entered -= MakeRequestOnEntered;
        GameEnvironment.GameStateMachine.Idle.Entered -= IdleEntered;
        GameEnvironment.GameStateMachine.Idle.Exited -= IdleExit;
        GameEnvironment.GameStateMachine.InitGame.Exited -= InitGameExited;
        _subscriptions.DisposeAll();
        base.OnDispose();
    }

    private void MakeRequestOnEntered()
    {
        // Clears all finished markers and flags at the start of every request, including
        // AllPopupsFinished and IsReelsStopped.
        _currentSlotActivities.ResetData();
    }

    public Task HandleEvent(SpinResponseEx current, SpinResponseEx previous)
    {
        // The passed responses are not used. Publishing reads the MakeRequest state's current and
        // previous responses instead.
        _currentSlotActivities.IsReelsStopped = true;
        MarkGeneralSlotPopupsFinishedShowing(_currentSlotActivities);
        PublishSlotActivitiesEvent();

        return TaskUtils.CompletedTask;
    }

    protected override bool HandleEvent(IEvent e)
    {
        // Updates the model for matching completion events and returns false for every event.
        MarkCurrentSlotActivityFinishedByEvent(_currentSlotActivities, e);
        return false;
    }

    private void IdleEntered()
    {
        _timer.Start();
    }

    private void IdleExit()
    {
        _timer.Stop();
    }

    private void OnElapsedTimer()
    {
        ProcessSlotActivitiesAsync();
    }

    private static void MarkGeneralSlotPopupsFinishedShowing(SlotActivitiesModelDto currentSlotActivities)
    {
        currentSlotActivities.AllPopupsFinished = true;
    }

    private void MarkCurrentSlotActivityFinishedByEvent(SlotActivitiesModelDto currentSlotActivities,
        IEvent e)
    {
        // The first matching comparer wins. The break ensures one event applies at most one action
        // and one publish.
        foreach (var slotActivityEventComparer in SlotActivityEventComparers)
        {
            var compareResult = slotActivityEventComparer.Value.Compare(e);
            if (!compareResult)
            {
                continue;
            }

            _slotActivityOnEventDtoActions[slotActivityEventComparer.Key](currentSlotActivities);

            ProcessSlotActivitiesAsync();
            break;
        }
    }

    private void ProcessSlotActivitiesAsync()
    {
        // Publishes synchronously; nothing here is awaited.
        PublishSlotActivitiesEvent();
    }

    private SlotActivityContext CalculateSlotActivitiesInfo(SlotContext slotContext)
    {
        // Built fresh on each call. Every registered predicate is evaluated with the same shared
        // model.
        var predicateResults = new Dictionary<string, bool>();
        foreach (var evaluatorPredicate in _slotActivityEvaluators)
        {
            predicateResults.Add(evaluatorPredicate.Key,
                evaluatorPredicate.Value.Evaluate(slotContext, _currentSlotActivities));
        }

        return new SlotActivityContext(predicateResults[SlotActivityConstants.AreFreespinsActive],
            predicateResults[SlotActivityConstants.AreRespinsActive],
            predicateResults[SlotActivityConstants.AreAnyBonusesActive],
            predicateResults[SlotActivityConstants.AreAnyMinigamesActive],
            predicateResults[SlotActivityConstants.AreAnyPopupsLeft],
            predicateResults[SlotActivityConstants.AreAnyModulesMinigameActive],
            predicateResults[SlotActivityConstants.IsReelsStopped]);
    }

    private void PublishSlotActivitiesEvent()
    {
        // Reads responses from the MakeRequest state, unlike InitGameExited, which uses the
        // InitGame state.
        var slotContext =
            new SlotContext(StateMachine.MakeRequest.CurrentResponse, StateMachine.MakeRequest.PreviousResponse);
        var slotActivitiesInfo = CalculateSlotActivitiesInfo(slotContext);
        _eventBusService.Publish("BRITEVEX.Machines:SlotActivities",
            "SlotActivitiesUpdated", slotActivitiesInfo);
    }

    private void InitGameExited()
    {
        // Nothing is published here unless SetPredicateForCondition has created a completion
        // source.
        if (_getInitialSlotActivitiesCompletionSource == null)
        {
            return;
        }

        var slotContext = new SlotContext(GameEnvironment.GameStateMachine.InitGame.CurrentResponse,
            GameEnvironment.GameStateMachine.InitGame.PreviousResponse);
        var slotActivitiesInfo = CalculateSlotActivitiesInfo(slotContext);
        _eventBusService.Publish("BRITEVEX.Machines:SlotActivities",
            "SlotActivitiesUpdated", slotActivitiesInfo);
        // TrySetResult leaves an already-resolved source unchanged if InitGame exits again before
        // a new source is created.
        _getInitialSlotActivitiesCompletionSource.TrySetResult(new SlotActivitiesDto
        {
            NoSlotActivities = slotActivitiesInfo.NoSlotActivity,
            IsFreeSpins = slotActivitiesInfo.AreFreespinsActive
        });
    }
}
