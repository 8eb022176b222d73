/*
 * Keeps level map state in memory: availability, a session flag, the latest model and a target
 * machine id. Availability changes are published as LevelMapAvailabilityChanged with the new
 * value. A PingLevelMapAvailability event republishes the current value even when nothing has
 * changed. The bus subscription is made in the constructor and ended by Dispose.
 */
using System;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using BRITEVEX.LevelMap.API.Provider;
using BRITEVEX.LevelMap.Api.Model;
using XLog;

namespace BRITEVEX.LevelMap.Repository
{
    public class LevelMapRepository : ILevelMapRepository, ILevelMapAvailabilityProvider, IDisposable
    {
        /// <summary>
        /// Marks that no target is set. HasTargetMachineId compares against it, so assigning -1
        /// directly counts as a reset.
        /// </summary>
        public const int DefaultTargetMachineId = -1;

        private static readonly Logger Log = XLog.LogManager.Default.GetLogger(nameof(LevelMapRepository));

        private readonly IEventBusPublisher _eventBusPublisher;

        private bool _isLevelMapAvailable;
        private bool _isLevelMapSession;
        private LevelMapModel _levelMapModel;
        private IDisposable _subscription;
        private int _targetMachineId;

        public LevelMapRepository(IEventBusService eventBusService)
        {
            // The same service object is used both to publish here and, through Initialize, to
            // subscribe.
            _eventBusPublisher = eventBusService;

            _isLevelMapAvailable = false;
            _isLevelMapSession = false;

            _targetMachineId = DefaultTargetMachineId;

            Initialize(eventBusService);
        }

        private void Initialize(IEventBusSubscriber eventBusSubscriber)
        {
            _subscription = eventBusSubscriber.SubscribeSimple("LevelMap", "PingLevelMapAvailability", NotifyAvailabilityState);
        }

        public bool IsLevelMapAvailable => _isLevelMapAvailable;
        public bool IsLevelMapSession => _isLevelMapSession;
        public LevelMapModel LevelMapModel => _levelMapModel;

        public void SetLevelMapAvailability(bool isLevelMapAvailable)
        {
            // Repeated calls with the same value neither log nor publish.
            if (isLevelMapAvailable != _isLevelMapAvailable)
            {
                _isLevelMapAvailable = isLevelMapAvailable;
                // Latches: the flag becomes true the first time the map is available, and no code
                // here clears it. For example, false to true sets it true, and true back to false
                // leaves it true.
                _isLevelMapSession |= isLevelMapAvailable;

                Log.Info($"LevelMap availability state changed: _isLevelMapAvailable = {_isLevelMapAvailable}, _isLevelMapSession = {_isLevelMapSession}.");
                NotifyAvailabilityState();
            }
        }

        public void UpdateLevelMapModel(LevelMapModel model)
        {
            _levelMapModel = model;
        }

        public int TargetMachineId
        {
            get => _targetMachineId;
            set => _targetMachineId = value;
        }

        public bool HasTargetMachineId => _targetMachineId != DefaultTargetMachineId;

        public void ResetTargetMachineId()
        {
            _targetMachineId = DefaultTargetMachineId;
        }

        private void NotifyAvailabilityState()
        {
            _eventBusPublisher.Publish("LevelMap", "LevelMapAvailabilityChanged", _isLevelMapAvailable);
        }

        public void Dispose()
        {
            _subscription.DisposeIfNotNull();
        }
    }
}
