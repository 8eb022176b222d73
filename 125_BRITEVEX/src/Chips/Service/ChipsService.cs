/*
 * Fetches chips state, raw data and typed data through IChipsApi and relays messenger messages to
 * callers. Each API call runs through execution-strategy wrappers given a fallback result: a new
 * ChipsDto for GetState, null for the others. GetState builds the ChipsModel that later calls
 * read, and two messenger subscriptions opened from the constructor feed chip-count and
 * additional-chip deltas into it. HasNewData, GetNewChips and SyncData dereference the model
 * directly, while ClearChips, SetAverageBet and the delta handlers skip when it is still null;
 * Dispose releases the stored subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Core;
using Core.Utils;
using JetBrains.Annotations;
using Messaging;
using Monosyne.Ext;
using SF.Common.Utils;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.Chips.Model;
using BRITEVEX.Chips.Net;
using BRITEVEX.Chips.Net.API;
using BRITEVEX.Chips.Net.Dto;
using BRITEVEX.Messaging;
using Monosyne;
using AdditionalChipsDto = BRITEVEX.Chips.Net.Dto.AdditionalChipsDto;
using ChipsAmountDto = BRITEVEX.Chips.Net.Dto.ChipsAmountDto;
using ChipsDto = BRITEVEX.Chips.Net.Dto.ChipsDto;

namespace BRITEVEX.Chips.Service
{
        [UsedImplicitly]
        public class ChipsService : DisposableType, IChipsService
        {
                #region Private members

                /// <summary>
                /// Messenger types that carry chip-count and additional-chip deltas;
                /// ChipsRootController's topics share the "chips.collecting.update." prefix.
                /// </summary>
                private const string ChipsAmountMessage = "chips.collecting.update.chipsAmount";
                private const string AdditionalChipsMessage = "chips.collecting.update.additionalChips";
                private readonly IChipsApi _chipsApi;
                private readonly IExecutionStrategies _executionStrategies;
                private readonly ISlotomaniaMessagingService _messagingService;
                private readonly JsonConverter _jsonConverter;
                private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
                /// <summary>
                /// Null until GetState completes; each GetState replaces it, dropping any deltas
                /// not yet synced.
                /// </summary>
                private ChipsModel _model;

                #endregion

                #region Constructor

                public ChipsService(IChipsApi chipsApi, IExecutionStrategies executionStrategies,
                        ISlotomaniaMessagingService messagingService)
                {
                        _chipsApi = chipsApi;
                        _executionStrategies = executionStrategies;
                        _messagingService = messagingService;
                        _jsonConverter = new JsonConverter();
                        // The task is not awaited, so the constructor returns before the
                        // subscriptions exist and deltas sent earlier are not seen.
                        SubscribeForMessages();
                }

                #endregion

                #region Public members

                #region Overrides of DisposableType

                /// <summary>
                /// Disposed subscriptions are cleared from the list so a repeated Dispose has
                /// nothing left to release.
                /// </summary>
                public override void Dispose()
                {
                        base.Dispose();

                        _subscriptions.DisposeAll();
                        _subscriptions.Clear();
                }

                #endregion

                /// <summary>
                /// Both exception wrappers fall back to a new ChipsDto, so a failed call still
                /// yields a model built from that empty dto instead of an exception.
                /// </summary>
                public async Task<ChipsDtoModel> GetState(string id)
                {
                        var chips = await Exec.AsyncBlock(() => _chipsApi.GetState(id))
                                .With(func =>
                                        _executionStrategies.ReturnOnException<NoResponseException, ChipsDto>(func, new ChipsDto()))
                                .With(func =>
                                        _executionStrategies.ReturnOnException<Exception, ChipsDto>(func, new ChipsDto()))
                                .Build();
                        _model = new ChipsModel(chips);
                        return _model.Chips;
                }

                /// <summary>
                /// On failure Data is null, not an empty dictionary.
                /// </summary>
                public async Task<ChipsRawDataDto> GetRawData(string[] keys)
                {
                        var data = await Exec.AsyncBlock(() => _chipsApi.GetRawData(keys))
                                .With(func => _executionStrategies.ReturnOnException(func, default(Dictionary<string, object>)))
                                .With(func => _executionStrategies.ReturnOnRecoverableException(func, default(Dictionary<string, object>)))
                                .Build();

                        return new ChipsRawDataDto
                        {
                                Data = data
                        };
                }

                /// <summary>
                /// Uses the same fallback as GetRawData; machineId and makeRetry go to the API
                /// unchanged, with defaults 0 and false.
                /// </summary>
                public async Task<ChipsRawDataDto> GetRawDataByNativeName(string[] keys, int machineId = 0, bool makeRetry = false)
                {
                        var data = await Exec.AsyncBlock(() => _chipsApi.GetRawDataByNativeName(keys, machineId, makeRetry))
                                .With(func => _executionStrategies.ReturnOnException(func, default(Dictionary<string, object>)))
                                .With(func => _executionStrategies.ReturnOnRecoverableException(func, default(Dictionary<string, object>)))
                                .Build();

                        return new ChipsRawDataDto
                        {
                                Data = data
                        };
                }

                /// <summary>
                /// TData is a class, so the fallback default(TData) is null;
                /// GetChipsPrizePoolCommand relies on that to detect a failed fetch.
                /// </summary>
                public async Task<TData> GetData<TData>(string[] keys, int machineId = 0, bool makeRetry = false)
                        where TData : class
                {
                        var data = await Exec.AsyncBlock(() => _chipsApi.GetData<TData>(keys, machineId, makeRetry))
                                .With(func => _executionStrategies.ReturnOnException(func, default(TData)))
                                .With(func => _executionStrategies.ReturnOnRecoverableException(func, default(TData)))
                                .Build();

                        return data;
                }

                /// <summary>
                /// Each message with a payload is decoded from JSON and handed on as
                /// ChipsRawDataDto; a decoded value that isn't a Dictionary&lt;string, object&gt;
                /// gives Data null through the as cast, and null payloads never reach the handler.
                /// </summary>
                public Task<IDisposable> SubscribeForRawData(string messageType, Func<ChipsRawDataDto, Task> asyncHandler)
                {
                        return _messagingService.Messenger.Subscribe<object>(messageType, async message =>
                        {
                                if (message.Payload != null)
                                {
                                        var convertFromJson = _jsonConverter.ConvertFromJson(message.Payload);
                                        var chipsRawDataDto = new ChipsRawDataDto
                                        {
                                                Data = convertFromJson as Dictionary<string, object>
                                        };
                                        await asyncHandler(chipsRawDataDto);
                                }
                        });
                }

                /// <summary>
                /// Unlike SubscribeForRawData, the payload arrives already typed; messages with a
                /// null payload are dropped.
                /// </summary>
                public Task<IDisposable> Subscribe<TData>(string messageType, Func<TData, Task> asyncHandler) where TData : class
                {
                        return _messagingService.Messenger.Subscribe<TData>(messageType, async message =>
                        {
                                if (message.Payload != null)
                                {
                                        await asyncHandler(message.Payload);
                                }
                        });
                }

                public bool HasNewData()
                {
                        return _model.HasNewData();
                }

                public ChipsDtoModel GetNewChips()
                {
                        return _model.GetNewChip();
                }

                public void SyncData()
                {
                        _model.SyncData();
                }

                public void ClearChips()
                {
                        _model?.ClearChips();
                }

                public void SetAverageBet(double averageBet)
                {
                        _model?.SetNewAverageBet(averageBet);
                }

                #endregion

                #region Private implementation

                /// <summary>
                /// Subscribes to chip-count deltas, then to additional-chip deltas, one after the
                /// other. After each await, if DisposeToken has been cancelled by then, the new
                /// subscription is released instead of kept and any later one is not opened;
                /// otherwise it is stored for Dispose.
                /// </summary>
                private async Task SubscribeForMessages()
                {
                        var chipsAmountSubscription = await _messagingService.Messenger.Subscribe<ChipsAmountDto>(
                                 ChipsAmountMessage, OnNewChipsCounter);
                        if (DisposeToken.IsCancellationRequested)
                        {
                                chipsAmountSubscription.DisposeIfNotNull();
                                return;
                        }

                        _subscriptions.Add(chipsAmountSubscription);

                        var additionalChipsSubscription = await _messagingService.Messenger.Subscribe<AdditionalChipsDto>(
                                 AdditionalChipsMessage, OnNewAdditionalChips);
                        if (DisposeToken.IsCancellationRequested)
                        {
                                additionalChipsSubscription.DisposeIfNotNull();
                                return;
                        }

                        _subscriptions.Add(additionalChipsSubscription);
                }

                /// <summary>
                /// Adds the message's additionalChips to the working state; a null payload, or no
                /// model yet, drops the delta.
                /// </summary>
                private Task OnNewAdditionalChips(Message<AdditionalChipsDto> response)
                {
                        var additionalChipsDto = response.Payload;
                        if (additionalChipsDto != null)
                        {
                               _model?.AddDifNewAdditionalChips(additionalChipsDto.additionalChips);
                        }

                        return TaskUtils.CompletedTask;
                }

                /// <summary>
                /// Adds chipsAmount as a delta to the working chip count, so three messages of 5
                /// chips raise it by 15; the delta is dropped when there is no payload or no model
                /// yet.
                /// </summary>
                private Task OnNewChipsCounter(Message<ChipsAmountDto> response)
                {
                        var chipsAmountDto = response.Payload;
                        if (chipsAmountDto != null)
                        {
                                _model?.AddDifNewChipsCounter(chipsAmountDto.chipsAmount);
                        }

                        return TaskUtils.CompletedTask;
                }

                #endregion
        }
}
