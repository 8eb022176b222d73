/*
 * Connects the in-game social services to the event bus in both directions. Incoming bus traffic
 * is subscribed once in OnInitialize and stays active until OnDispose. It covers room-state
 * queries, big/mega win reports, bonus readiness, item selection and progress requests, and is
 * either forwarded to a service or answered from the room model. Outgoing traffic comes from
 * service events attached in OnStart and detached in OnStop; each handler maps the service model
 * to a DTO, or passes it as is, and publishes it under a fixed scope and event name. Bus requests
 * are still served while the controller is stopped, but service events are relayed only between
 * start and stop.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using EventBus.Serializable;
using EventBus.Events.Data;
using EventBus.Request.Subscribe;
using Monosyne;
using Monosyne.Ext;
using Newtonsoft.Json;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.SocialLift.Contracts;
using BRITEVEX.SocialLift.Service;
using BRITEVEX.SocialLift.Character.Model;
using BRITEVEX.SocialLift.Api.Models.BonusGame;
using BRITEVEX.SocialLift.Api.Models.BigMegaWin;
using BRITEVEX.SocialLift.Api.Models.Emoji;
using BRITEVEX.SocialLift.Api.Models.OnFire;
using BRITEVEX.SocialLift.Api.Models.RoomProgress;
using BRITEVEX.SocialLift.Api.Models.Join;
using BRITEVEX.SocialLift.Room.CellMap.Model;
using BRITEVEX.SocialLift.Room.Model;
using XLog;

namespace BRITEVEX.SocialLift.ExternalNotifier.Controller
{
    /// <summary>
    /// Lifecycle hooks inherited from the UI controller base drive the two subscription sets:
    /// initialize and dispose for bus subscriptions, start and stop for service events.
    /// </summary>
    public class SocialLiftExternalNotifierController : UIControllerWithResultBase
    {
        /// <summary>
        /// Shared by all instances and used to trace bonus game steps and item selections.
        /// </summary>
        private static readonly Logger Log =
            LogManager.Default.GetLogger("SocialLiftExternalNotifierController");

        /// <summary>
        /// Used both to receive bus data and requests and to publish every outgoing notification.
        /// </summary>
        private readonly IEventBusService _eventBusService;
        /// <summary>
        /// Supplies the room model (users, cell contents, progress, on-fire levels), which the
        /// handlers read synchronously when they run.
        /// </summary>
        private readonly ISocialLiftRoomService _roomService;
        private readonly ISocialLiftBonusGameService _socialBonusService;
        private readonly ISocialLiftBigMegaWinService _bigMegaWinService;
        private readonly ISocialLiftEmojiService _emojiService;
        private readonly ISocialLiftOnFireService _onFireService;
        /// <summary>
        /// Every board event is republished without mapping, under a scope separate from the room
        /// and bonus events.
        /// </summary>
        private readonly ISocialLiftBoardService _boardService;

        /// <summary>
        /// Holds only the bus subscription handles from OnInitialize; service event handlers are
        /// not tracked here and are removed by Unsubscribe instead.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        /// <summary>
        /// The services come from the parameter object, while the event bus is injected directly;
        /// nothing is subscribed here, so no traffic is handled until OnInitialize runs.
        /// </summary>
        public SocialLiftExternalNotifierController(IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IEventBusService eventBusService,
            SocialLiftExternalNotifierControllerParameter parameter)
            : base(uiFactory, overlayFactory)
        {
            _eventBusService = eventBusService;
            _roomService = parameter.RoomService;
            _socialBonusService = parameter.SocialBonusService;
            _bigMegaWinService = parameter.BigMegaWinService;
            _boardService = parameter.BoardService;

            _emojiService = parameter.EmojiService;
            _onFireService = parameter.OnFireService;
        }

        protected override void OnInitialize()
        {
            // Each handle is stored so OnDispose can release it; these subscriptions are not
            // affected by stop/start cycles.
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<GetRoomStateDto>(
                "BRITEVEX.SocialLift",
                "GetRoomState",
                UpdateRoomStateHandler));

            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<UserGotBigMegaWinDto>(
                "BRITEVEX.Machines",
                "UserGotBigMegaWin",
                OnBigMegaWinOccurred));

            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<UserReadyForBonusDto>(
                "BRITEVEX.SocialLift",
                "UserReadyForSocialBonus",
                SendUserReadyForSocialBonusNotification));
                
            // This is a request/response subscription: the handler's returned DTO is the reply,
            // rather than a separate publish.
            _subscriptions.Add(_eventBusService.SubscribeRequest<UnitSerializable, SocialRoomProgressUpdateDto>(
                "BRITEVEX.SocialLift",
                "SocialRoomProgressRequest",
                HandleRoomProgressRequest));

            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<UserSelectedItemDto>(
                "BRITEVEX.SocialLift",
                "UserSelectedItem",
                SendUserSelectedItemNotification));
        }

        /// <summary>
        /// Replies at once via Task.FromResult from the current room progress, and the token is not
        /// consulted. UserName is left unset here, whereas the pushed progress event in
        /// OnRoomProgressChanged fills it.
        /// </summary>
        private Task<SocialRoomProgressUpdateDto> HandleRoomProgressRequest(UnitSerializable data, CancellationTokenSource token)
        {
            var m = _roomService.RoomModel.RoomProgress;
            return Task.FromResult(new SocialRoomProgressUpdateDto
            {
                Diff = m.Diff,
                CurrentProgress = m.CurrentProgress,
                Size = m.Size,
                UserId = m.UserId,
            });
        }

        /// <summary>
        /// Forwards the win report to the big/mega win service, cancelled through DisposeToken if
        /// the controller is disposed; the bus callback does not wait for the send to finish.
        /// </summary>
        private async void OnBigMegaWinOccurred(UserGotBigMegaWinDto dto)
        {
            await _bigMegaWinService.SendUserGotBigMegaWin(dto, DisposeToken);
        }

        protected override void OnStart()
        {
            // Attaching service events here rather than in OnInitialize means a stopped controller
            // publishes nothing outward.
            Subscribe();
        }

        protected override void OnStop()
        {
            // Detaching on stop lets a later OnStart attach again without the handlers being
            // attached twice.
            Unsubscribe();
        }

        protected override void OnDispose()
        {
            // Only the bus subscriptions are released here; the service handlers are removed by
            // Unsubscribe in OnStop.
            _subscriptions.DisposeAll();
        }

        /// <summary>
        /// Every += here needs a matching -= in Unsubscribe; a handler left attached keeps this
        /// controller referenced by the service and keeps publishing after stop.
        /// </summary>
        private void Subscribe()
        {
            _roomService.UserLeft += OnUserLeftRoom;
            // The position event supplies a user id, which fits the optional parameter of
            // PrepareAndSendSittingUsers, but that method does not use it and always sends the
            // whole room.
            _roomService.UserPositionHasChanged += PrepareAndSendSittingUsers;
            _roomService.UserJoinAccepted += OnUserJoinAccepted;
            _socialBonusService.WonBonusGame += OnWonBonusGame;
            _socialBonusService.PlayBonusGame += OnPlayBonusGame;
            _bigMegaWinService.BigMegaWinOccurredOverall += OnBigMegaWinOccurredOverall;
            _socialBonusService.BonusGameCantBeStarted += OnBonusGameCantBeStarted;

            _emojiService.ReceivedEmoji += OnReceivedEmoji;
            _onFireService.ChangedOnFireLevel += OnChangedOnFireLevel;
            _roomService.RoomProgressHasChanged += OnRoomProgressChanged;

            _boardService.BoardOnJoinUpdated += BoardOnJoinUpdated;
            _boardService.BoardReinitialized += BoardReinitialized;
            _boardService.PinMoved += OnBoardPinMoved;
            _boardService.DicesUpdated += OnDicesUpdated;
            _boardService.PrizeRewarded += OnBoardPrizeRewarded;
            _boardService.DicesTimerUpdated += OnDicesTimerUpdated;
            _boardService.QmarkLevelUpdateImmediately += OnQmarkLevelUpdateImmediately;
            _boardService.QmarkLevelChanged += OnQmarkLevelChanged;
            _boardService.SpecialSignal += OnSpecialSignal;
            _boardService.QmarkSaved += QmarkSaved;
            _boardService.FreeSpinStarted += FreeSpinStarted;
        }

        /// <summary>
        /// The board handlers from here down pass the service payload straight to
        /// SerializeAndPublish with no mapping.
        /// </summary>
        private void FreeSpinStarted(SlotSnakeFreeSpinStartedData data)
        {
            _eventBusService.SerializeAndPublish(
                "BRITEVEX.SlotSnakes",
                "SlotSnakeFreeSpinStarted",
                data);
        }

        private void QmarkSaved()
        {
            // The saved event carries no payload, so only the scope and event name are sent.
            _eventBusService.PublishSimple(
                "BRITEVEX.SlotSnakes",
                "SlotSnakeQmarkSaved");
        }

        private void OnSpecialSignal(SpecialSignalData data)
        {
            _eventBusService.SerializeAndPublish("BRITEVEX.SlotSnakes",
                "SpecialSignal", data);
        }

        private void OnQmarkLevelChanged(SlotSnakeQmarkLevelChangedData qmarkLevelData)
        {
            _eventBusService.SerializeAndPublish("BRITEVEX.SlotSnakes",
                "SlotSnakeQmarkLevelChanged",
                qmarkLevelData);
        }

        /// <summary>
        /// Uses the same payload type as OnQmarkLevelChanged, so listeners tell the two apart only
        /// by event name.
        /// </summary>
        private void OnQmarkLevelUpdateImmediately(SlotSnakeQmarkLevelChangedData qmarkLevelData)
        {
            _eventBusService.SerializeAndPublish("BRITEVEX.SlotSnakes",
                "SlotSnakeQmarkLevelUpdateImmediately",
                qmarkLevelData);
        }

        /// <summary>
        /// The join-time board state and a reinitialized board (below) carry the same data type and
        /// differ only in event name.
        /// </summary>
        private void BoardOnJoinUpdated(SlotSnakeBoardData boardData)
        {
            _eventBusService.SerializeAndPublish("BRITEVEX.SlotSnakes",
                "SlotSnakeBoardStateOnJoinUpdated",
                boardData);
        }

        private void BoardReinitialized(SlotSnakeBoardData boardData)
        {
            _eventBusService.SerializeAndPublish("BRITEVEX.SlotSnakes",
                "SlotSnakeBoardStateUpdated",
                boardData);
        }

        private void OnBoardPinMoved(SlotSnakePinUpdatedData pinMovedData)
        {
            _eventBusService.SerializeAndPublish("BRITEVEX.SlotSnakes",
                "SlotSnakePinPositionUpdated",
                pinMovedData);
        }

        private void OnDicesUpdated(SlotSnakeDicesData dicesData)
        {
            _eventBusService.SerializeAndPublish("BRITEVEX.SlotSnakes",
                "SlotSnakeDicesUpdated",
                dicesData);
        }

        private void OnBoardPrizeRewarded(SlotSnakeRewardData slotSnakeRewardData)
        {
            _eventBusService.SerializeAndPublish("BRITEVEX.SlotSnakes",
                "SlotSnakeBoardRewarded",
                slotSnakeRewardData);
        }

        private void OnDicesTimerUpdated(SlotSnakeDicesTimeData dicesTimeData)
        {
            _eventBusService.SerializeAndPublish("BRITEVEX.SlotSnakes",
                "SlotSnakeDicesTimeUpdated",
                dicesTimeData);
        }

        /// <summary>
        /// Sent on every progress change and, unlike the request reply in
        /// HandleRoomProgressRequest, includes UserName.
        /// </summary>
        private void OnRoomProgressChanged(SocialLiftRoomProgressModel model)
        {
            var dto = new SocialRoomProgressUpdateDto
            {
                UserId = model.UserId,
                UserName = model.UserName,
                CurrentProgress = model.CurrentProgress,
                Diff = model.Diff,
                Size = model.Size,
            };
            _eventBusService.SerializeAndPublish("BRITEVEX.SocialLift",
                "SocialRoomProgress",
                dto);
        }

        /// <summary>
        /// Only the bonus-active flag and bonus type from the join model are published.
        /// </summary>
        private void OnUserJoinAccepted(SocialLiftUserJoinModel model)
        {
            _eventBusService.SerializeAndPublish("BRITEVEX.SocialLift",
                "SocialLiftRoomJoinAccepted",
                new SocialLiftRoomJoinAcceptedDto()
                {
                    bonusActive = model.BonusActive,
                    socialBonusType = model.SocialBonusType,
                });
        }

        /// <summary>
        /// DisplayPeriodMs is taken from the emoji service config at publish time, not from the
        /// received model.
        /// </summary>
        private void OnReceivedEmoji(SocialLiftReceivedEmojiModel emojiModel)
        {
            var dto = new EmojiReceivedDto
            {
                UserId = emojiModel.UserId,
                Url = emojiModel.Url,
                DisplayPeriodMs = _emojiService.ConfigModel.DisplayPeriodMs,
            };

            _eventBusService.SerializeAndPublish("BRITEVEX.SocialLift",
                "EmojiReceived",
                dto);
        }

        /// <summary>
        /// Level is looked up in the room model by user id rather than read from the event model,
        /// so it reflects whatever the room model holds when the event fires.
        /// </summary>
        private void OnChangedOnFireLevel(SocialLiftOnFireLevelChangedModel model)
        {
            var dto = new OnFireLevelChangedDto
            {
                UserId = model.UserId,
                Level = _roomService.RoomModel.GetOnFireLevel(model.UserId),
            };

            _eventBusService.SerializeAndPublish("BRITEVEX.SocialLift",
                "OnFireLevelChanged",
                dto);
        }

        private void OnBigMegaWinOccurredOverall(SocialLiftBigMegaWinOccurredModel model)
        {
            var userGotBigMegaWinData = new BigMegaWinOccurredDto
            {
                UserId = model.UserId,
                WinType = model.Type,
            };

            _eventBusService.SerializeAndPublish("BRITEVEX.SocialLift",
                "BigMegaWinOccurredOverall",
                userGotBigMegaWinData);
        }

        /// <summary>
        /// A departure triggers a full snapshot rebuild; the leaving user's id is passed, but the
        /// snapshot method ignores it.
        /// </summary>
        private void OnUserLeftRoom(CharacterModel characterModel)
        {
            PrepareAndSendSittingUsers(characterModel.UserId);
        }

        private void OnWonBonusGame(SocialBonusTriggeredModel socialBonusTriggeredModel)
        {
            // Bonus notifications go out under a third scope, separate from the room and board
            // events.
            _eventBusService.SerializeAndPublish("BRITEVEX.SocialBonus",
                "SocialBonusWasWon",
                new SocialBonusWonDto
                {
                    UserId = socialBonusTriggeredModel.UserId,
                    UserName = socialBonusTriggeredModel.UserName,
                    UserInSlotIds = socialBonusTriggeredModel.UserInSlotIds,
                    Waiting = socialBonusTriggeredModel.Waiting,
                    BonusType = socialBonusTriggeredModel.BonusType,
                });
        }

        /// <summary>
        /// Converts one raw bonus step into a start notification (first round only) plus a step
        /// notification.
        /// </summary>
        private void OnPlayBonusGame(SocialBonusPlayModel socialBonusPlayModel)
        {
            Log.Info($"Play bonus game step: {socialBonusPlayModel.Data}");

            // The payload's text form is parsed here and also passed unchanged as the step's Data.
            var serializedData = socialBonusPlayModel.Data.ToString();
            // The anonymous prototype only gives DeserializeAnonymousType the shape and types to
            // parse; fields not named here are ignored.
            var prototypeData = new
            {
                roundId = 0,
                gameOver = false,
                team = new Dictionary<string, string>(),
                uid = string.Empty
            };

            var messageObject = JsonConvert.DeserializeAnonymousType(serializedData, prototypeData);
            // A roundId of 0 marks the first step. For example, roundId 0 publishes
            // SocialBonusStart with the uid and then the step, in that order, while roundId 3
            // publishes only the step.
            if (messageObject.roundId == 0)//start
            {
                _eventBusService.SerializeAndPublish("BRITEVEX.SocialBonus",
                    "SocialBonusStart",
                    new SocialBonusStartGameData
                    {
                        Type = socialBonusPlayModel.Type,
                        SocialBonusId = messageObject.uid
                    });
            }

            _eventBusService.SerializeAndPublish("BRITEVEX.SocialBonus",
                "SocialBonusStep",
                new SocialBonusStepData
                {
                    Type = socialBonusPlayModel.Type,
                    Data = socialBonusPlayModel.Data.ToString(),
                    RoundId = messageObject.roundId,
                    GameOver = messageObject.gameOver,
                    PlayingUsers = messageObject.team.Keys.ToArray()
                });
        }

        private void OnBonusGameCantBeStarted()
        {
            _eventBusService.PublishSimple("BRITEVEX.SocialBonus",
                "SocialBonusGameCantBeStarted");
        }

        /// <summary>
        /// Forwards only the bonus type to the bonus service, with DisposeToken for cancellation;
        /// the bus callback does not wait for the result.
        /// </summary>
        private async void SendUserReadyForSocialBonusNotification(UserReadyForBonusDto userReadyForBonusDto)
        {
            await _socialBonusService.SendUserReadyForBonus(userReadyForBonusDto.BonusType, DisposeToken);
        }

        private async void SendUserSelectedItemNotification(UserSelectedItemDto userSelectedItemDto)
        {
            // Logged before sending, so the trace appears even if the send later fails.
            Log.Info($"Send user selected item: {userSelectedItemDto.ItemId}");
            await _socialBonusService.SendUserSelectedItem(
                userSelectedItemDto.BonusType,
                userSelectedItemDto.ItemId,
                DisposeToken);
        }

        /// <summary>
        /// The request's content is ignored; any room-state query produces a full snapshot of the
        /// room.
        /// </summary>
        private void UpdateRoomStateHandler(GetRoomStateDto getRoomStateDto)
        {
            PrepareAndSendSittingUsers(null);
        }

        /// <summary>
        /// Rebuilds the snapshot from every user in the room model, keeping only users whose cell
        /// holds a slot machine. Users on any other cell type are left out, and an empty room
        /// publishes an empty array. The userId argument only lets this method match the event
        /// signatures.
        /// </summary>
        private void PrepareAndSendSittingUsers(string userId = null)
        {
            var usersPositions = new List<SocialLiftUserDto>();

            foreach (var character in _roomService.RoomModel.Users.Values)
            {
                // Each user's position is resolved to the content of that cell, which decides both
                // inclusion and the published positionId.
                var content = _roomService.RoomModel.GetCellContent(character.Position);

                if (content.ContentType == CellContentType.SlotMachine)
                {
                    usersPositions.Add(
                        new SocialLiftUserDto
                        {
                            positionType = CellPositionTypeConverter.ConvertToString(CellContentType.SlotMachine),
                            positionId = content.Id,
                            image = character.AvatarUrl,
                            characterType = (int)character.CharacterType,
                            userId = character.UserId,
                            isCurrentUser = character.IsOwnCharacter,
                            onFireLevel = character.OnFireLevel,
                        });
                }
            }

            _eventBusService.SerializeAndPublish("BRITEVEX.SocialLift",
                "SocialLiftRoomState",
                new SocialLiftRoomStateDto
                {
                    users = usersPositions.ToArray(),
                });
        }

        /// <summary>
        /// Mirrors Subscribe and runs from OnStop, so that the service events are detached.
        /// </summary>
        private void Unsubscribe()
        {
            _roomService.UserLeft -= OnUserLeftRoom;
            _roomService.UserPositionHasChanged -= PrepareAndSendSittingUsers;
            _roomService.UserJoinAccepted -= OnUserJoinAccepted;
            _socialBonusService.WonBonusGame -= OnWonBonusGame;
            _socialBonusService.PlayBonusGame -= OnPlayBonusGame;
            _bigMegaWinService.BigMegaWinOccurredOverall -= OnBigMegaWinOccurredOverall;
            _socialBonusService.BonusGameCantBeStarted -= OnBonusGameCantBeStarted;
            _emojiService.ReceivedEmoji -= OnReceivedEmoji;
            _onFireService.ChangedOnFireLevel -= OnChangedOnFireLevel;
            _roomService.RoomProgressHasChanged -= OnRoomProgressChanged;
            _boardService.BoardOnJoinUpdated -= BoardOnJoinUpdated;
            _boardService.BoardReinitialized -= BoardReinitialized;
            _boardService.DicesUpdated -= OnDicesUpdated;
            _boardService.PinMoved -= OnBoardPinMoved;
            _boardService.DicesUpdated -= OnDicesUpdated;
            _boardService.PrizeRewarded -= OnBoardPrizeRewarded;
            _boardService.DicesTimerUpdated -= OnDicesTimerUpdated;
            _boardService.QmarkLevelUpdateImmediately -= OnQmarkLevelUpdateImmediately;
            _boardService.QmarkLevelChanged -= OnQmarkLevelChanged;
            _boardService.SpecialSignal -= OnSpecialSignal;
            _boardService.QmarkSaved -= QmarkSaved;
            _boardService.FreeSpinStarted -= FreeSpinStarted;
        }
    }
}
