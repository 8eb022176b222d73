/*
 * Keeps a dictionary of jackpot models keyed by component key. The models are added, refreshed,
 * re-bet and removed in response to four event-bus topics, and each result is published on the
 * same channel. A parallel list of [key, groupKey] pairs links each model to the group id the
 * service uses for pushed prize-pool updates. The service subscription for a group is added with
 * its model and released on removal or dispose. A key must be added first: bet changes and server
 * refreshes for an unknown key publish KeyNotExist, and pushes for an unknown group publish
 * WrongWonData.
 */
using System;
using BRITEVEX.PersonalJackpots.API;
using BRITEVEX.PersonalJackpots.API.Data;
using BRITEVEX.PersonalJackpots.API.Events;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using Monosyne.Ext;
using SF.Common.View;
using XLog;
using EventBus;
using Monosyne.Scene.V3;
using BRITEVEX.PersonalJackpots.Model;
using BRITEVEX.PersonalJackpots.Service;
using BRITEVEX.CommonViews.Popups;
using BonusGame.Api.Model.Dto;
using System.Diagnostics;
using System.Linq;
using Core.Utils;

namespace BRITEVEX.PersonalJackpots.Controller
{
    /// <summary>
    /// Bridges event-bus requests to per-key jackpot models and publishes results and errors under
    /// "BRITEVEX.PersonalJackpots".
    /// </summary>
    public class PersonalJackpotsController: UIControllerWithResultBase<Monosyne.Unit>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("PersonalJackpotsController");

        /// <summary>
        /// Positions inside each two-element pair in _modelKeyToUpdateGroupKey: the model key is
        /// first and the group key is second.
        /// </summary>
        private const int JackpotKeyIndex = 0;
        private const int GroupKeyIndex = 1;

        private readonly IEventBusService _eventBusService;
        private readonly List<IDisposable> _subscriptions;
        private readonly IPersonalJackpotsService _personalJackpotsService;
        private readonly Dictionary<string, PersonalJackpotsModel> _personalJackpotsModels;
        /// <summary>
        /// Each entry is a [model key, group key] array, searched linearly by either position using
        /// the index constants above.
        /// </summary>
        private readonly List<string[]> _modelKeyToUpdateGroupKey;

        public PersonalJackpotsController(UIFactory uiFactory, IOverlayFactory overlayFactory, IEventBusService eventBusSubscriber, IPersonalJackpotsService personalJackpotsService) 
        : base(uiFactory, overlayFactory)
        {
            _eventBusService = eventBusSubscriber;
            _subscriptions = new List<IDisposable>();
            _personalJackpotsService = personalJackpotsService;
            _personalJackpotsModels = new Dictionary<string, PersonalJackpotsModel>();
            _modelKeyToUpdateGroupKey = new List<string[]>();
        }

        /// <summary>
        /// Every subscription is collected so OnDispose can release it, and the service's push
        /// event is hooked here and unhooked in OnDispose.
        /// </summary>
        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusService
                .Subscribe<PersonalJackpotsData>("BRITEVEX.PersonalJackpots", "PersonalJackpots.AddKeys", OnAddKeys));

            _subscriptions.Add(_eventBusService
                .Subscribe<PersonalJackpotsData>("BRITEVEX.PersonalJackpots", "PersonalJackpots.RequestGetDataFromServer", OnGetDataFromServer));

            _subscriptions.Add(_eventBusService
                .Subscribe<PersonalJackpotsData>("BRITEVEX.PersonalJackpots", "PersonalJackpots.RequestChangeBet", OnChangeBet));

            _subscriptions.Add(_eventBusService
                .Subscribe<string>("BRITEVEX.PersonalJackpots", "PersonalJackpots.RequestRemoveKeys", OnRemoveKeys));

            _personalJackpotsService.UpdatePersonalJackpotsAction += OnUpdatePersonalJackpotsAction;
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {            
        }

        protected override void OnDispose()
        {
            _personalJackpotsService.UpdatePersonalJackpotsAction -= OnUpdatePersonalJackpotsAction;
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            // Releases the service subscription for every group still tracked, because
            // OnRemoveKeys is the only other place that releases them.
            foreach (var keys in _modelKeyToUpdateGroupKey)
            {
                _personalJackpotsService.RemoveSubscriberByKey(keys[GroupKeyIndex]);
            }
            _modelKeyToUpdateGroupKey.Clear();
            _personalJackpotsModels.Clear();
        }

        /// <summary>
        /// Validates the payload and checks that the key is new, then awaits the model from the
        /// service and registers it. Both failure kinds end in an error popup followed by a
        /// PersonalJackpots.Error publish.
        /// </summary>
        private async void OnAddKeys(PersonalJackpotsData initData)
        {
            // If the controller is not alive, the short-circuit skips IsReceivedDataInvalid, so no
            // ReceivedDataError is published and only the liveness is logged.
            if (!IsControllerAlive || IsReceivedDataInvalid(initData))
            {
                Log.Error($"IsAvailable: '{IsControllerAlive}'");
                return;
            }

            // Rejects a key that is already registered, after publishing KeyAlreadyExist.
            if (IsKeyInvalid(initData.Key, true))
            {
                return;
            }

            try
            {
                var personalJackpotsModel = await _personalJackpotsService.GetPersonalJackpotsModel(initData);

                if (personalJackpotsModel == null)
                {
                    // A null model is turned into ArgumentNullException so that it takes the
                    // ServiceNotAvailable branch below, not the generic ServiceWrongResponce
                    // branch.
                    throw new ArgumentNullException("Service is not available");
                }

                // The controller may have been disposed while the request was awaited; in that
                // case the fetched model is dropped without any publish.
                if (IsControllerAlive)
                {
                    // Checked again because another AddKeys call for the same key may have
                    // completed during the await, and Dictionary.Add would throw on the duplicate.
                    if (IsKeyInvalid(initData.Key, true))
                    {
                        return;
                    }

                    // Subscribes the group with the service and records the key/group pair that
                    // FindModelKeyByGroupKey uses to route pushed prize-pool updates back to this
                    // model.
                    _personalJackpotsService.AddSubscriberForUpdatePersonalJackpotsMessages(initData.GroupKey);
                    _personalJackpotsModels.Add(initData.Key, personalJackpotsModel);
                    _modelKeyToUpdateGroupKey.Add(new string[] { initData.Key, initData.GroupKey } );
                    // Stamps the request key on the DTO so that InitializedModel subscribers can
                    // tell which component the model belongs to.
                    personalJackpotsModel.PersonalJackpotsInfo.Key = initData.Key;
                    _eventBusService.Publish("BRITEVEX.PersonalJackpots", "PersonalJackpots.InitializedModel", personalJackpotsModel.PersonalJackpotsInfo);
                    Log.Info("Initialized personal jackpots with " + initData.Key);

                    // Runs after InitializedModel is published, so any restored bonus game is
                    // announced only after listeners have received the model.
                    TryRestoreBonusGame(personalJackpotsModel.PersonalJackpotsInfo.clientInfo, initData.Key);
                }
            }
            catch (ArgumentNullException ex)
            {
                Log.Error("Service not available", ex);
                if (IsControllerAlive)
                {
                    // The popup task is awaited first, so the Error event is published only after
                    // that task completes.
                    await ShowErrorPopup(ViewContext);
                    var errorMessage = new ErrorInfoDto
                    {
                        Key = initData.Key,
                        StatusCode = StatusCodeDto.ServiceNotAvailable
                    };
                    _eventBusService.Publish("BRITEVEX.PersonalJackpots", "PersonalJackpots.Error", errorMessage);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Service sent not valid response", ex);
                // Breaks only when a debugger is attached; otherwise the branch just logs and
                // reports ServiceWrongResponce.
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                if (IsControllerAlive)
                {
                    await ShowErrorPopup(ViewContext);
                    var errorMessage = new ErrorInfoDto
                    {
                        Key = initData.Key,
                        StatusCode = StatusCodeDto.ServiceWrongResponce
                    };
                    _eventBusService.Publish("BRITEVEX.PersonalJackpots", "PersonalJackpots.Error", errorMessage);
                }
            }
        }

        /// <summary>
        /// Returns an already completed task once the controller is no longer alive, so callers can
        /// await it unconditionally. Otherwise it returns the view context's task for a
        /// GenericPopup with one back-to-lobby button and the jackpot error and info texts.
        /// </summary>
        private Task ShowErrorPopup(IViewContext context)
        {
            if (!IsControllerAlive)
            {
                return TaskUtils.CompletedTask;
            }

            return context.CreateAndShowPopup<GenericPopupResult, AbstractNode>(() => 
                                                                                UIFactory.CreateAndInitialize<GenericPopup>()
                                                                                    .WithOneButton(TextResources.AppResources.Popups_btnName_BackToLobby,
                                                                                                    TextResources.AppResources.PersonalJackpotsErrorMessage,
                                                                                                    TextResources.AppResources.PersonalJackpotsInfoMessage));
        }

        /// <summary>
        /// A faulting request is logged and handled as an unavailable service.
        /// </summary>
        private async void OnGetDataFromServer(PersonalJackpotsData data)
        {
            // The key must already be registered; an unknown key publishes KeyNotExist and no
            // request is made.
            if (IsReceivedDataInvalid(data) || IsKeyInvalid(data.Key, false))
            {
                return;
            }

            PersonalJackpotsModel personalJackpotsModel;
            try
            {
                personalJackpotsModel = await _personalJackpotsService.GetPersonalJackpotsModel(data);
            }
            catch (Exception ex)
            {
                Log.Error("Service sent not valid response", ex);
                // An exception is folded into a null model, so both a thrown request and a null
                // result publish ServiceNotAvailable, unlike OnAddKeys.
                personalJackpotsModel = null;
            }

            if (IsControllerAlive)
            {
                if (personalJackpotsModel == null)
                {
                    await ShowErrorPopup(ViewContext);
                    var errorMessage = new ErrorInfoDto
                    {
                        Key = data.Key,
                        StatusCode = StatusCodeDto.ServiceNotAvailable
                    };
                    _eventBusService.Publish("BRITEVEX.PersonalJackpots", "PersonalJackpots.Error", errorMessage);
                }
                else
                {
                    // The key may have been removed during the await; the response is still
                    // published even then, and only the stored model update is skipped.
                    if (_personalJackpotsModels.ContainsKey(data.Key))
                    {
                        // UpdateWithWon replaces the stored DTO with the server's DTO as a whole.
                        _personalJackpotsModels[data.Key].UpdateWithWon(personalJackpotsModel.PersonalJackpotsInfo);
                    }
                    else
                    {
                        Log.Info("personal jackpots models haven't key : " + data.Key);
                    }

                    // The published jackpots are taken from the fresh response, not read back from
                    // the dictionary.
                    var newDataToUpdate = new UpdateInfoDto
                    {
                        Key = data.Key,
                        JackpotsData = personalJackpotsModel.PersonalJackpotsInfo.jackpots
                    };
                    _eventBusService.Publish("BRITEVEX.PersonalJackpots", "PersonalJackpots.ResponseUpdatedModelFromServer", newDataToUpdate);
                    Log.Info("Won personal jackpots with " + data.Key);
                }
            }
        }

        /// <summary>
        /// Recomputes every jackpot's current value for the new total bet and publishes the stored
        /// jackpot array. A zero bet keeps each item's previous totalBet but still recalculates the
        /// values.
        /// </summary>
        private void OnChangeBet(PersonalJackpotsData data)
        {
            if (IsReceivedDataInvalid(data) || IsKeyInvalid(data.Key, false))
            {
                return;
            }

            _personalJackpotsModels[data.Key].UpdateWithNewBet(new PersonalJackpotsType(data.CurrentTotalBet));
            var personalJackpotsData = new UpdateInfoDto()
            {
                Key = data.Key,
                JackpotsData = _personalJackpotsModels[data.Key].PersonalJackpotsInfo.jackpots
            };
            _eventBusService.Publish("BRITEVEX.PersonalJackpots", "PersonalJackpots.ResponseUpdatedModelWithNewBet", personalJackpotsData);
        }

        /// <summary>
        /// An unknown key is ignored without publishing an error. The group subscription of the
        /// first matching pair is released before the model is dropped, and RemoveAll then clears
        /// every pair with that key.
        /// </summary>
        private void OnRemoveKeys(string keyModel)
        {
            if (_personalJackpotsModels!= null &&  _personalJackpotsModels.ContainsKey(keyModel))
            {
                var keys = _modelKeyToUpdateGroupKey.Find(key => key[JackpotKeyIndex] == keyModel);

                if (keys != null)
                {
                    _personalJackpotsService.RemoveSubscriberByKey(keys[GroupKeyIndex]);
                }

                _personalJackpotsModels.Remove(keyModel);
                _modelKeyToUpdateGroupKey.RemoveAll(key => key[JackpotKeyIndex] == keyModel);
                Log.Info($"Component with '{keyModel}' removed");
            }
        }

        /// <summary>
        /// Handles a prize-pool push from the service. It maps the pushed group id back to a model
        /// key, updates that model's prize pools and publishes MessageUpdatePrizePool with the
        /// model's jackpots.
        /// </summary>
        private void OnUpdatePersonalJackpotsAction(PersonalJackpotsPrizePoolsDto updateData)
        {
            // A null payload passes a null group key, which FindModelKeyByGroupKey matches only
            // against a pair whose group key is itself null.
            var modelKey = FindModelKeyByGroupKey(updateData?.groupId);

            if (string.IsNullOrEmpty(modelKey))
            {
                _eventBusService.Publish("BRITEVEX.PersonalJackpots", "PersonalJackpots.Error", new ErrorInfoDto { StatusCode = StatusCodeDto.WrongWonData });
                Log.Error($"GroupKey: " + $"NULL: '{updateData == null}' or " + $"'{updateData?.groupId}' not found for update");
                return;
            }

            // Guards against a pair whose model key has no model, publishing KeyNotExist.
            if (IsKeyInvalid(modelKey, false))
            {
                return;
            }

            _personalJackpotsModels[modelKey].UpdatePrizePool(updateData);

            var jackpotData = new UpdateInfoDto()
            {
                Key = modelKey,
                JackpotsData = _personalJackpotsModels[modelKey].PersonalJackpotsInfo.jackpots
            };

            _eventBusService.Publish("BRITEVEX.PersonalJackpots", "PersonalJackpots.MessageUpdatePrizePool", jackpotData);
            Log.Info("Jackpot with '" + modelKey + "' updated");
        }

        /// <summary>
        /// Looks for the first client-info entry of type BONUS_GAME_RESTORED. Its value, as text,
        /// is published as the bonus key of a BonusGameData whose remaining arguments are zero, an
        /// empty string and the default launch mode.
        /// </summary>
        private void TryRestoreBonusGame(ClientInfoItemDto[] clientInfo, string key)
        {
            if (clientInfo != null)
            {
                var bonusInfo = clientInfo.FirstOrDefault(info => info.type == "BONUS_GAME_RESTORED");

                if (bonusInfo != null)
                {
                    var bonusKey = bonusInfo.value.ToString();
                    var bonusGameData = new BonusGameData(bonusKey, 0, string.Empty, default(BonusLaunchModes));
                    _eventBusService.Publish<object>("BRITEVEX.PersonalJackpots", "PersonalJackpots.AdditionalRewardsExist", bonusGameData);
                    Log.Info("Jackpot with '" + key + "' restored bonus game with id: '" + bonusKey + "'");
                }
            }
        }

        /// <summary>
        /// Linear search that returns the model key of the first pair whose group matches, or an
        /// empty string when none does; the caller tests the result with IsNullOrEmpty.
        /// </summary>
        private string FindModelKeyByGroupKey(string groupKey)
        {
            for (int i = 0; i < _modelKeyToUpdateGroupKey.Count; i++)
            {
                if (_modelKeyToUpdateGroupKey[i][GroupKeyIndex] == groupKey)
                {
                    return _modelKeyToUpdateGroupKey[i][JackpotKeyIndex];
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Publishes the bare ReceivedDataError status code rather than an ErrorInfoDto, so no key
        /// accompanies this error.
        /// </summary>
        private bool IsReceivedDataInvalid(PersonalJackpotsData data)
        {
            if (data == null)
            {
                _eventBusService.Publish("BRITEVEX.PersonalJackpots", "PersonalJackpots.Error", StatusCodeDto.ReceivedDataError);
                Log.Error("Received data is null!");
                return true;
            }

            return false;
        }

        /// <summary>
        /// With verifyIsExist true the key must be absent, as when adding; with false it must be
        /// present. Either failure publishes an ErrorInfoDto carrying the key, logs it and returns
        /// true so the caller stops. Example: IsKeyInvalid("slot1", false) with no model for
        /// "slot1" publishes KeyNotExist and returns true.
        /// </summary>
        private bool IsKeyInvalid(string key, bool verifyIsExist)
        {
            var errorMessage = new ErrorInfoDto
            {
                Key = key
            };

            if (verifyIsExist)
            {
                if (_personalJackpotsModels.ContainsKey(key))
                {
                    errorMessage.StatusCode = StatusCodeDto.KeyAlreadyExist;
                    _eventBusService.Publish("BRITEVEX.PersonalJackpots", "PersonalJackpots.Error", errorMessage);
                    Log.Error($"Key '{key}' already existed!");
                    return true;
                }
            }
            else if (!_personalJackpotsModels.ContainsKey(key))
            {
                errorMessage.StatusCode = StatusCodeDto.KeyNotExist;
                _eventBusService.Publish("BRITEVEX.PersonalJackpots", "PersonalJackpots.Error", errorMessage);
                Log.Error($"Key '{key}' not found!");
                return true;
            }

            return false;
        }
    }
}
