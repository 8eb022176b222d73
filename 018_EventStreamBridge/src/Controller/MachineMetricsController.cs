/*
 * Measures machine timings and counts machine errors from machine lifecycle events, then
 * republishes them as timer and counter messages on the "SM.EventStreamBridge" channel, where
 * DynamicClientMetricController logs them. Each start event records a Unix millisecond timestamp
 * per machine id, and the matching end event computes the elapsed time. Open, start-game request
 * and resource download times are sent once per measurement, while spin request and spin durations
 * are averaged over SpinNumberToCollect samples. Spin start, stop and failure events carry no
 * payload and are credited to the machine id from the last start-game response. Each error event
 * publishes a counter with a machineId tag.
 */
using EventBus;
using EventBus.Extensions;
using EventStreamBridge.Contracts;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using System;
using System.Collections.Generic;

namespace EventStreamBridge.Controller
{
    public class MachineMetricsController : ControllerBase
    {
        private readonly IEventBusService _eventBusService;
        /// <summary>
        /// Open-start timestamps per machine id, set by SlotGameLaunched and consumed by
        /// MachineReadyForSpin.
        /// </summary>
        private Dictionary<int, long> _machineOpenTimestamps; 
        private Dictionary<int, long> _machineStartGameTimestamps; 
        /// <summary>
        /// Running spin-request averages per machine; entries persist across spins, so Counter and
        /// TotalDuration build up until a batch is sent.
        /// </summary>
        private Dictionary<int, AverageDurationCalculation> _machineSpinRequestTimestamps; 
        private Dictionary<int, AverageDurationCalculation> _machineSpinTimestamps;
        private Dictionary<int, long> _machineResourceDownloadTimestamps;
        /// <summary>
        /// Machine id from the last StartGameResponseReceived. The payload-less spin events use it,
        /// and it stays 0 until such a response arrives.
        /// </summary>
        private int _gameId;
        private const int SpinNumberToCollect = 10;
        /// <summary>
        /// Compared against milliseconds after multiplying by 1000, so any single duration over
        /// 30000 ms is left out of the average.
        /// </summary>
        private const int SpinDurationSkipThresholdSeconds = 30;
        private const string MachineStartGameServerErrorKey = "client_machine_start_game_server_error";
        private const string MachineSpinServerErrorKey = "client_machine_spin_server_error";
        private const string MachineOpenErrorKey = "client_machine_open_error";
        private const string MachineSpinErrorKey = "client_machine_spin_error";

        private const string MachineOpenTimeKey = "client_machine_open_time";
        private const string MachineResourceDownloadTimeKey = "client_machine_resource_download_time";
        private const string PrecogErrorKey = "precog_error";
        private const string MachineStartGameRequestTimeKey = "client_machine_start_game_server_execution_time";
        private const string MachineSpinRequestTimeKey = "client_machine_spin_server_execution_time";
        private const string MachineSpinTimeKey = "client_machine_spin_time";

        private const string MachineIdTag = "machineId";
        private const string MessageTag = "message";

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        
        
        public MachineMetricsController(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
            _machineOpenTimestamps = new Dictionary<int, long>();
            _machineStartGameTimestamps = new Dictionary<int, long>();
            _machineSpinRequestTimestamps = new Dictionary<int, AverageDurationCalculation>();
            _machineSpinTimestamps = new Dictionary<int, AverageDurationCalculation>();
            _machineResourceDownloadTimestamps = new Dictionary<int, long>();
        }

        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SlotGameInfoDto>("BRITEVEX.Shared.Machines", 
                "SlotGameLaunched", OnSlotGameLaunched));
            
            // Ends the machine-open timer started by either SlotGameLaunched subscription.
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SlotGameInfoDto>("BRITEVEX.Machine.SSFF", 
              "MachineReadyForSpin", OnMachineReadyForSpin));
            
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<StartGameRequestIsAboutToBeSentParams>(
                "BRITEVEX.Machines", "StartGameRequestIsAboutToBeSent", OnStartGameRequestIsAboutToBeSent));
            
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<StartGameResponseReceivedParams>("BRITEVEX.Machines", 
                "StartGameResponseReceived", OnStartGameResponseReceived));
            
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<StartGameRequestFailedParams>("BRITEVEX.Machines", 
                "StartGameRequestFailed", OnStartGameRequestFailed));
          
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SpinRequestIsAboutToBeSentParams>("BRITEVEX.Machines", 
                "SpinRequestIsAboutToBeSent", OnSpinRequestIsAboutToBeSent));
            
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SpinResponseReceivedParams>("BRITEVEX.Machines", 
                "SpinResponseReceived", OnSpinResponseReceived));
            
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SpinRequestFailedParams>("BRITEVEX.Machines",
                "SpinRequestFailed", OnSpinRequestFailed));
            
            // SubscribeSimple handlers receive no payload, so these spin events rely on _gameId.
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", 
                "SpinStopped", OnSpinStopped));
            
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity",
                "SpinStarted", OnSpinStarted));
            
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines", 
                "SpinFailed", OnSpinFailed));
            
            // A machine initialize error and a preload exception both count as the same open
            // error.
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SlotGameInfoDto>("BRITEVEX.Machine.SSFF",
                "MachineInitializeError", OnMachineOpenError));
            
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SlotGameInfoDto>("BRITEVEX.Machine.SSFF", 
                "ExceptionDuringMachinePreload", OnMachineOpenError));
            
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SlotGameInfoDto>("BRITEVEX.Shared.Machines", 
                "SlotGameResourceDownloadError", OnSlotGameResourceDownloadError));
            
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<PrecogErrorDto>("BRITEVEX.Machines", 
                "PrecogError", OnPrecogError));

            // A second source of SlotGameLaunched that starts the same open timer.
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SlotGameInfoDto>("BRITEVEX.SocialLift",
           "SlotGameLaunched", OnSlotGameLaunched));
            
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SlotGameInfoDto>("BRITEVEX.Shared.Machines",
                "SlotGameResourceDownloadStarted", OnSlotGameResourceDownloadStarted));
            
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SlotGameInfoDto>("BRITEVEX.Shared.Machines",
                "SlotGameResourceDownloadCancelled", OnSlotGameResourceDownloadCancelled));
            
            // A resource update start resets the download timer just as a download start does, so
            // SlotGameResourceReady reports the time for either.
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SlotGameInfoDto>("BRITEVEX.Shared.Machines",
                "SlotGameResourceUpdateStarted", OnSlotGameResourceDownloadStarted));
            
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SlotGameInfoDto>("BRITEVEX.Shared.Machines",
                "SlotGameResourceReady", OnSlotGameResourceReady));
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _machineOpenTimestamps = null;
            _subscriptions.DisposeAll();
        }

        /// <summary>
        /// Publishes a counter message that carries only the key and a machineId tag.
        /// </summary>
        private void SendMachineError(int gameId, string eventKey)
        {
            _eventBusService.SerializeAndPublish("SM.EventStreamBridge",
                "DynamicClientCounterTrackingEvent",
                new DynamicClientCounterDto { key = eventKey,
                                              dataWithTags = new []
                                              {new DataWithTagDto() {tag = MachineIdTag, value = gameId.ToString()}} 
                                            } );
        }

        private void OnPrecogError(PrecogErrorDto data)
        {
            _eventBusService.SerializeAndPublish("SM.EventStreamBridge",
                "DynamicClientCounterTrackingEvent",
                new DynamicClientCounterDto { key = PrecogErrorKey, dataWithTags = new[]
                {
                    new DataWithTagDto() {tag = MachineIdTag, value = data.GameId.ToString()}, 
                    new DataWithTagDto() {tag = MessageTag, value = data.Message}
                }});
        }

        private void OnMachineOpenError(SlotGameInfoDto data)
        {
            SendMachineError(data.gameId, MachineOpenErrorKey);
        }

        private void OnStartGameRequestFailed(StartGameRequestFailedParams data)
        {
            SendMachineError(data.MachineId, MachineStartGameServerErrorKey);
        }

        private void OnSpinRequestFailed(SpinRequestFailedParams data)
        {
            SendMachineError(data.MachineId, MachineSpinServerErrorKey);
        }

        /// <summary>
        /// timestamps is passed by ref because a hit replaces the whole dictionary; without ref,
        /// only the local reference would be swapped and the field would keep its old entries.
        /// </summary>
        private void SendDurationEvent(ref Dictionary<int, long> timestamps, int gameId, string eventKey)
        {
            if (timestamps.TryGetValue(gameId, out var beginTimestamp))
            {
                // Replacing the dictionary discards every pending start, not only this machine's.
                // For example, if machines 5 and 7 were both launched and 5 becomes ready, 7's
                // later ready event finds nothing and sends no duration.
                timestamps = new Dictionary<int, long>();
                // Elapsed time in milliseconds. If no start is recorded for gameId, the method
                // sends nothing.
                var duration = DateTime.UtcNow.ToUnixTimeTotalMilliseconds() - beginTimestamp;

                _eventBusService.SerializeAndPublish("SM.EventStreamBridge",
                    "DynamicClientTimerTrackingEvent",
                    new DynamicClientTimerDto()
                    {
                        key = eventKey,
                        value = duration.ToString(),
                        dataWithTags = new[]
                        {
                            new DataWithTagDto() { tag = MachineIdTag, value = gameId.ToString() },
                        }
                    }) ;
            }
        }
        
        private void SendDurationEventForAverage(ref Dictionary<int, AverageDurationCalculation> timestamps, int gameId, string eventKey)
        {
            if (timestamps.TryGetValue(gameId, out var averageParams))
            {
                // Measured from the entry's BeginTimestamp. The entry is not removed afterwards,
                // so a second end event without a new start measures from the same begin time.
                var durationBeforeConversion = DateTime.UtcNow.ToUnixTimeTotalMilliseconds() -averageParams.BeginTimestamp;

                // An over-threshold sample returns before touching Counter or TotalDuration, so it
                // neither counts toward the batch nor affects the average.
                if(durationBeforeConversion > SpinDurationSkipThresholdSeconds * 1000)
                {
                    return;
                }
                // averageParams is a class instance, so these updates change the entry stored in
                // the dictionary.
                averageParams.Counter++;
                averageParams.TotalDuration += durationBeforeConversion;

                if (averageParams.Counter >= SpinNumberToCollect)
                {
                    // Integer average in milliseconds: ten samples totalling 12345 ms give 1234.
                    var durationAfterConversion = averageParams.TotalDuration / averageParams.Counter;
                    
                    _eventBusService.SerializeAndPublish("SM.EventStreamBridge",
                        "DynamicClientTimerTrackingEvent",
                        new DynamicClientTimerDto()
                        {
                            key = eventKey,
                            value = durationAfterConversion.ToString(),
                            dataWithTags = new[]
                            {
                                new DataWithTagDto() { tag = MachineIdTag, value = gameId.ToString() },
                            }
                        });
                    // A fresh dictionary resets the counters of every machine, so the next batch
                    // of ten starts from zero.
                    timestamps = new Dictionary<int, AverageDurationCalculation>();
                }
            }
        }

        private void OnMachineReadyForSpin(SlotGameInfoDto data)
        {
            SendDurationEvent(ref _machineOpenTimestamps, data.gameId, MachineOpenTimeKey);
        }

        private void OnStartGameResponseReceived(StartGameResponseReceivedParams data)
        {
            // Stores the machine id before timing so later SpinStarted, SpinStopped and SpinFailed
            // events are credited to this machine.
            _gameId = data.MachineId;
            SendDurationEvent(ref _machineStartGameTimestamps, data.MachineId, MachineStartGameRequestTimeKey);
        }

        private void OnSpinResponseReceived(SpinResponseReceivedParams data)
        {
            SendDurationEventForAverage(ref _machineSpinRequestTimestamps, data.MachineId, MachineSpinRequestTimeKey);
        }
        
        private void UpdateTimestamp(Dictionary<int, long> timestamps, int gameId)
        {
            // Removing first lets a repeated start overwrite the old timestamp; Dictionary.Add
            // alone would throw on a duplicate key.
            timestamps.Remove(gameId);
            timestamps.Add(gameId, DateTime.UtcNow.ToUnixTimeTotalMilliseconds());
        }
        
        private void RemoveTimestamp(Dictionary<int, long> timestamps, int gameId)
        {
            timestamps.Remove(gameId);
        }
        
        private void UpdateTimestampForAverage(Dictionary<int, AverageDurationCalculation> timestamps, int gameId)
        {
            var timeStamp = DateTime.UtcNow.ToUnixTimeTotalMilliseconds();
            // An existing entry keeps its Counter and TotalDuration and only moves its begin time,
            // so samples from successive spins build up.
            if (timestamps.ContainsKey(gameId))
            {
                // Assigning through the indexer works because AverageDurationCalculation is a
                // reference type.
                timestamps[gameId].BeginTimestamp = timeStamp;
            }
            else
            {
                timestamps.Add(gameId, new AverageDurationCalculation()
                {
                    BeginTimestamp = timeStamp
                });
            }
        }

        private void OnSlotGameLaunched(SlotGameInfoDto data)
        {
            UpdateTimestamp(_machineOpenTimestamps, data.gameId);
        }

        private void OnStartGameRequestIsAboutToBeSent(StartGameRequestIsAboutToBeSentParams data)
        {
            UpdateTimestamp(_machineStartGameTimestamps, data.MachineId);
        }

        private void OnSpinRequestIsAboutToBeSent(SpinRequestIsAboutToBeSentParams data)
        {
            UpdateTimestampForAverage(_machineSpinRequestTimestamps, data.MachineId);
        }

        private void OnSpinStarted()
        {
            UpdateTimestampForAverage(_machineSpinTimestamps, _gameId);
        }

        private void OnSpinStopped()
        {
            SendDurationEventForAverage(ref _machineSpinTimestamps, _gameId, MachineSpinTimeKey);
        }

        private void OnSpinFailed()
        {
            SendMachineError(_gameId, MachineSpinErrorKey);
        }

        private void OnSlotGameResourceDownloadStarted(SlotGameInfoDto data)
        {
            UpdateTimestamp(_machineResourceDownloadTimestamps, data.gameId);
        }

        private void OnSlotGameResourceDownloadError(SlotGameInfoDto data)
        {
            // Dropping the start on error or cancel means a later SlotGameResourceReady with no
            // new start sends no download time.
            RemoveTimestamp(_machineResourceDownloadTimestamps, data.gameId);
        }

        private void OnSlotGameResourceDownloadCancelled(SlotGameInfoDto data)
        {
            RemoveTimestamp(_machineResourceDownloadTimestamps, data.gameId);
        }

        private void OnSlotGameResourceReady(SlotGameInfoDto data)
        {
            SendDurationEvent(ref _machineResourceDownloadTimestamps, data.gameId, MachineResourceDownloadTimeKey);
        }
        
        /// <summary>
        /// Mutable per-machine accumulator holding the begin time of the current sample, the count
        /// of accepted samples and their summed milliseconds.
        /// </summary>
        private class AverageDurationCalculation
        {
            public long BeginTimestamp;
            public int Counter;
            public long TotalDuration;
        }
    }
}
