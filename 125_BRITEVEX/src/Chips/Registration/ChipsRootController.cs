/*
 * Bridges progress data between the event bus and the chips service on the "BRITEVEX.Chips"
 * channel. OnInitialize registers three handlers: a request that fetches progress values for given
 * keys, a request that opens a messenger subscription for a topic, and a message that closes it.
 * Open topic subscriptions live in a dictionary keyed by topic, so a topic is held at most once;
 * raw updates on a topic are converted into ProgressDataDto entries and published back on the bus.
 * OnDispose releases the bus handlers and every open topic subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Subscribe;
using EventBus.Serializable;
using Messaging;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.Chips.Contracts;
using XLog;

namespace BRITEVEX.Chips.Registration
{
        public class ChipsRootController : ControllerBase
        {
                #region Private members

                private static readonly Logger Log = LogManager.Default.GetLogger("ChipsRootController");

                private readonly IEventBusService _eventBusService;
                private readonly IChipsService _chipsService;
                /// <summary>
                /// Bus handler registrations made in OnInitialize.
                /// </summary>
                private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
                /// <summary>
                /// Messenger subscriptions per progress topic, added by SubscribeProgressData and
                /// removed by UnsubscribeProgressData or OnDispose.
                /// </summary>
                private readonly Dictionary<string, IDisposable> _messagesSubscriptions = new Dictionary<string, IDisposable>();

                #endregion

                #region Constructor

                public ChipsRootController(IEventBusService eventBusService, IChipsService chipsService)
                {
                        _eventBusService = eventBusService;
                        _chipsService = chipsService;
                }

                #endregion

                #region Overrides of ControllerBase

                protected override void OnInitialize()
                {
                        _subscriptions.Add(
                                _eventBusService.SubscribeRequest<ProgressKeysDto, ProgressesDataDto>("BRITEVEX.Chips", "GetProgressData",
                                        GetProgressData)
                        );

                        _subscriptions.Add(
                                _eventBusService.SubscribeRequest<ProgressTopicDto, UnitSerializable>("BRITEVEX.Chips", "SubscribeProgressData",
                                        SubscribeProgressData)
                        );

                        // Unsubscribing is registered as a plain data message with no response
                        // type, unlike the two requests above.
                        _subscriptions.Add(
                                _eventBusService.SubscribeDeserializableData<ProgressTopicDto>("BRITEVEX.Chips", "UnsubscribeProgressData",
                                        UnsubscribeProgressData)
                        );
                }

                protected override void OnStart()
                {
                }

                protected override void OnStop()
                {
                }

                protected override void OnDispose()
                {
                        // Bus handlers are released first, then each stored topic subscription;
                        // both collections are emptied so a second dispose finds nothing to
                        // release.
                        _subscriptions.DisposeAll();
                        _subscriptions.Clear();

                        foreach (var key in _messagesSubscriptions.Keys)
                        {
                                _messagesSubscriptions[key].DisposeIfNotNull();
                        }

                        _messagesSubscriptions.Clear();
                }

                #endregion

                #region Private members

                /// <summary>
                /// Topic "abc" subscribes to the messenger type "chips.collecting.update.abc"; each
                /// update reaches OnInputProgressData with the bare topic, which it uses to build
                /// the publish channel. The reply is UnitSerializable.Nothing once the subscription
                /// is stored; the token source is not used.
                /// </summary>
                private async Task<UnitSerializable> SubscribeProgressData(ProgressTopicDto progressTopicDto, CancellationTokenSource token)
                {
                        var topic = $"chips.collecting.update.{progressTopicDto.Topic}";
                        Func<ChipsRawDataDto, Task> asyncHandler = (chipsRawDataDto) => OnInputProgressData(progressTopicDto.Topic, chipsRawDataDto);
                        var subscription = await _chipsService.SubscribeForRawData(topic, asyncHandler);
                        // Dictionary.Add throws for a topic that is already subscribed or for a
                        // null topic; the catch then releases the new subscription and rethrows,
                        // so the earlier one stays in place and the request fails.
                        try
                        {
                                _messagesSubscriptions.Add(progressTopicDto.Topic, subscription);
                        }
                        catch
                        {
                                subscription.DisposeIfNotNull();
                                throw;
                        }
                        return UnitSerializable.Nothing;
                }

                /// <summary>
                /// Expects Data["progressive"] to be an array of dictionaries, each with a string
                /// "id" and an "amount" that ConvertToProgressDataDto accepts. Without a
                /// "progressive" entry nothing is published.
                /// </summary>
                private Task OnInputProgressData(string progressTopic, ChipsRawDataDto chipsRawDataDto)
                {
                        var progressesData = new List<ProgressDataDto>();
                        var progressesDataDto = new ProgressesDataDto();
                        if (!chipsRawDataDto.Data.ContainsKey("progressive"))
                        {
                                return TaskUtils.CompletedTask;
                        }

                        // The (object[]) cast sits outside the per-item try, so a value of another
                        // type throws out of the handler.
                        foreach (var progressItem in (object[]) chipsRawDataDto.Data["progressive"])
                        {
                                // An item that fails to convert is logged and skipped, so the rest
                                // of the batch is still published.
                                try
                                {
                                        var dic = (Dictionary<string, object>) progressItem;

                                        var key = (string) dic["id"];
                                        var rawData = dic["amount"];

                                        var progressData = ConvertToProgressDataDto(rawData, key);
                                        progressesData.Add(progressData);
                                }
                                catch (Exception e)
                                {
                                        Log.Error("Can not convert message data to ProgressDataDto.", e);
                                }
                        }
                        progressesDataDto.ProgressesData = progressesData.ToArray();

                        // The channel is "BRITEVEX.Chips" followed by the topic with no separator, so
                        // topic "x" publishes on "SM.Chipsx".
                        _eventBusService.SerializeAndPublish("BRITEVEX.Chips" + progressTopic, "UpdateProgressData", progressesDataDto);

                        return TaskUtils.CompletedTask;
                }

                /// <summary>
                /// An unknown topic is ignored; otherwise the subscription is released and its
                /// entry removed, so the same topic can be subscribed again.
                /// </summary>
                private void UnsubscribeProgressData(ProgressTopicDto progressTopicDto)
                {
                        if (!_messagesSubscriptions.ContainsKey(progressTopicDto.Topic))
                        {
                                return;
                        }

                        _messagesSubscriptions[progressTopicDto.Topic].Dispose();
                        _messagesSubscriptions.Remove(progressTopicDto.Topic);
                }

                /// <summary>
                /// Fetches all keys in one call with machine id 0 and retry enabled, and returns
                /// entries in the same order as the requested keys. A requested key missing from
                /// the reply makes the indexer throw KeyNotFoundException, failing the whole
                /// request.
                /// </summary>
                private async Task<ProgressesDataDto> GetProgressData(ProgressKeysDto keys, CancellationTokenSource token)
                {
                        var chipsRawDataDto = await _chipsService.GetRawDataByNativeName(keys.ProgressKeys, 0, true);
                        var progressesData = new List<ProgressDataDto>();
                        foreach (var key in keys.ProgressKeys)
                        {
                                var rawData = chipsRawDataDto.Data[key];
                                var progressData = ConvertToProgressDataDto(rawData, key);
                                progressesData.Add(progressData);
                        }

                        var progressesDataDto = new ProgressesDataDto { ProgressesData = progressesData.ToArray() };

                        return progressesDataDto;
                }

                /// <summary>
                /// An int raw value is a plain progress count: 7 gives Progress 7, Size 0 and a
                /// null Guid. A dictionary supplies Size from "size", Progress from "progress" and
                /// Guid from "guid", so {size: 50, progress: 20, guid: g} gives Size 50, Progress
                /// 20, Guid g. A size or progress that is missing or not an int falls back to 0
                /// through CastToInt.
                /// </summary>
                private ProgressDataDto ConvertToProgressDataDto(object rawData, string key)
                {
                        double size;
                        double progress;
                        double accumulated = 0;
                        string guid = null;
                        if (rawData is int)
                        {
                                size = (int) rawData;
                                progress = size;
                        }
                        else
                        {
                                var dic = rawData as Dictionary<string, object>;
                                accumulated = CastToInt(dic, "size");
                                progress = CastToInt(dic, "progress");
                                // A missing "guid" key, or raw data that is neither an int nor a
                                // dictionary, throws here; OnInputProgressData logs and skips such
                                // an item, while GetProgressData fails.
                                guid = (string)dic["guid"];
                        }

                        var progressData = new ProgressDataDto
                        {
                                Progress = progress,
                                Size = accumulated,
                                ProgressKey = key,
                                Guid = guid
                        };
                        return progressData;
                }


                /// <summary>
                /// Accepts only a boxed int: a missing key, a null dictionary, or a value boxed as
                /// long or double yields 0 and logs an error.
                /// </summary>
                private int CastToInt(Dictionary<string, object> rawData, string key)
                {
                        int result = 0;
                        if (rawData != null && rawData.ContainsKey(key) && rawData[key] is int)
                        {
                                result = (int) rawData[key];
                        }
                        else
                        {
                                Log.Error($"Can not cast raw data to DuplicateMeter field {key}.");
                        }

                        return result;
                }

                #endregion
        }
}
