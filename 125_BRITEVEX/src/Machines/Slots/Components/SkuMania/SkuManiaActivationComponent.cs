/*
 * Tracks whether this machine counts as an enabled SkuMania slot. Initialize stores the machine id
 * and reads the game's IsSkuManiaSlot flag from the games repository. OnInitialize subscribes to
 * SkuManiaMachines data on the event bus. When a machine list arrives without this machine, the
 * component latches disabled and raises Disabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Serializable;
using Monosyne.Ext;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Components.EarlyInitialization;

namespace BRITEVEX.Machines.Slots.Components.SkuMania;

public class SkuManiaActivationComponent : SlotComponentBase, ISkuManiaActivation, IEarlyInitialization
{
    public event Action Disabled = () => { };

    private readonly global::EventBus.IEventBusService _eventBusService;
    private readonly IGamesProvider _gamesProvider;
    private readonly List<IDisposable> _disposables = new();
    private bool _isEnabledOnInit;
    private int _machineId;
    private bool _isDisabledOnUpdate;

    public SkuManiaActivationComponent(global::EventBus.IEventBusService eventBusService,
        IGamesProvider gamesProvider)
    {
        _eventBusService = eventBusService;
        _gamesProvider = gamesProvider;
    }

    /// <summary>
    /// True only if the game was flagged at initialization and no later update has removed it.
    /// </summary>
    public bool IsEnabled => _isEnabledOnInit && !_isDisabledOnUpdate;

    protected override void OnInitialize()
    {
        base.OnInitialize();
        _disposables.Add(_eventBusService
            .SubscribeDeserializableData<SkuManiaMachinesDto>("BRITEVEX.Arena", "SkuManiaMachines",
                UpdateSkuManiaMachines));
    }

    protected override void OnDispose()
    {
        _disposables.DisposeAll();
        base.OnDispose();
    }

    private void UpdateSkuManiaMachines(SkuManiaMachinesDto dto)
    {
        // Skips the update if already disabled, so Disabled fires at most once. Also skips it if
        // the machine was never enabled, or if the list still holds this id. For example, with
        // machine id 7, the list {3, 7} keeps it enabled and the list {3} disables it.
        if (_isDisabledOnUpdate || !_isEnabledOnInit || dto.Machines.Any(m => m.MachineId == _machineId))
        {
            return;
        }

        _isDisabledOnUpdate = true;
        Disabled();
    }

    public Task Initialize(int machineId, CancellationToken token)
    {
        _machineId = machineId;
        var game = _gamesProvider.GamesRepository.GetById(machineId);
        // An unknown id yields a null game, which leaves the component disabled.
        _isEnabledOnInit = game?.IsSkuManiaSlot ?? false;
        return Task.CompletedTask;
    }
}
