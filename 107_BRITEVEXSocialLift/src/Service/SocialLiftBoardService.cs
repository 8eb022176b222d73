/*
 * Turns Ixtalor board game messages into board, pin, dice, reward, question mark and free spin
 * data, and raises each as an event on the game thread. Initialize stores the service and
 * subscribes one handler per message name, and Dispose releases those subscriptions. Each handler
 * runs on whatever thread delivers the message, so it checks or builds the payload there and uses
 * MarshalAsync to raise the event on the game thread. Question mark level changes are split by
 * user: the current user's changes and restores raise different events from other players'
 * changes.
 */
using BRITEVEX.Ixtalor.Api.Service;
using BRITEVEX.SocialLift.Api.Dtos.Response.Board;
using System;
using System.Collections.Generic;
using BRITEVEX.SocialLift.Api.Dtos.Response.DIces;
using BRITEVEX.SocialLift.Api.Models.Board;
using BRITEVEX.SocialLift.Api.Models.Dices;
using XLog;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SocialLift.Contracts;
using Monosyne.Threading;

namespace BRITEVEX.SocialLift.Service
{
    public class SocialLiftBoardService : ISocialLiftBoardService
    {
        /// <summary>
        /// Unlike the other events, this one has no default handler. It is raised with a
        /// null-conditional call and does nothing when no one subscribes.
        /// </summary>
        public event Action<SlotSnakeFreeSpinStartedData> FreeSpinStarted;
        /// <summary>
        /// The remaining events start with empty handlers, so they can be invoked directly without
        /// a null check.
        /// </summary>
        public event Action<SlotSnakeBoardData> BoardOnJoinUpdated = model => { };
        public event Action<SlotSnakeBoardData> BoardReinitialized = model => { };
        public event Action<SlotSnakePinUpdatedData> PinMoved = model => { };
        public event Action<SlotSnakeDicesData> DicesUpdated = model => { };
        public event Action<SlotSnakeRewardData> PrizeRewarded = model => { };
        public event Action<SlotSnakeDicesTimeData> DicesTimerUpdated = model => { };
        public event Action<SlotSnakeQmarkLevelChangedData> QmarkLevelUpdateImmediately = model => { };
        public event Action<SlotSnakeQmarkLevelChangedData> QmarkLevelChanged = model => { };
        public event Action<SpecialSignalData> SpecialSignal = model => { };
        public event Action QmarkSaved = () => { };

        private static readonly Logger Logger = LogManager.Default.GetLogger("SocialLiftBoardService");

        private readonly IThreadEnvironment _gameThreadEnvironment;
        private IIxtalorService _ixtalorService;
        /// <summary>
        /// Holds the subscriptions made by Initialize. It is an empty array until then, so Dispose
        /// does nothing before Initialize.
        /// </summary>
        private IDisposable[] _ixtalorSubscriptions = new IDisposable[0];
        private SocialLiftBoardModelBuilder _boardModelBuilder;
        private SocialLiftDicesModelBuilder _dicesModelBuilder;
        private readonly IGameSession _gameSession;

        public SocialLiftBoardService(IGameSession gameSession, IThreadEnvironment gameThreadEnvironment, SocialLiftBoardModelBuilder boardModelBuilder, SocialLiftDicesModelBuilder dicesModelBuilder)
        {
            _gameSession = gameSession;
            _gameThreadEnvironment = gameThreadEnvironment;
            _boardModelBuilder = boardModelBuilder;
            _dicesModelBuilder = dicesModelBuilder;
        }

        public void Initialize(IIxtalorService ixtalorService)
        {
            _ixtalorService = ixtalorService;
            // Each Subscribe call pairs a message name with its handler and the DTO type the
            // payload is read as. Handlers receive the payload as object and cast it back.
            _ixtalorSubscriptions = new[]
            {
                _ixtalorService.Subscribe(BoardOnJoin, "ROOM_BOARD_ON_JOIN", typeof(SocialLiftBoardDto)),
                _ixtalorService.Subscribe(OnBoardReinitialized, "BOARD_REINITIALIZED", typeof(SocialLiftBoardDto)),
                _ixtalorService.Subscribe(BoardPinMoved, "PIN_MOVED", typeof(SocialLiftBoardPinMovedDto)),
                _ixtalorService.Subscribe(OnDicesRolling, "DICES_ROLLING", typeof(SocialLiftDicesDto)),
                _ixtalorService.Subscribe(QuestionMarkRewarded, "QUESTION_MARK_REWARDED", typeof(SocialLiftBoardRewardDto)),
                _ixtalorService.Subscribe(OnDicesTimerTick, "DICES_ROLLING_TIMER", typeof(DicesRollingTimerDto)),
                _ixtalorService.Subscribe(OnQmarkLevelChanged, "QMARK_LEVEL_CHANGED", typeof(SocialLiftQmarkLevelChangedDto)),
                _ixtalorService.Subscribe(OnFreeSpinStarted, "FREE_SPIN_STARTED", typeof(SocialLiftFreeSpinStartedDto)),
            };
        }

        private void OnFreeSpinStarted(object dto)
        {
            // Payloads of any other type are ignored. Only the freeSpinsStarted flag is copied
            // into the event data.
            if (dto is SocialLiftFreeSpinStartedDto compactDto)
            {
                _gameThreadEnvironment.MarshalAsync(() => FreeSpinStarted?.Invoke(new SlotSnakeFreeSpinStartedData
                {
                    isFreeSpinsStarted = compactDto.freeSpinsStarted
                }));
            }
        }

        private void BoardOnJoin(object dto)
        {
            // A payload that is not a SocialLiftBoardDto reaches the builder as null. If the
            // builder returns a null model, no event is raised.
            var model = _boardModelBuilder.Build(dto as SocialLiftBoardDto);

            if (model != null)
            {
                _gameThreadEnvironment.MarshalAsync(() => BoardOnJoinUpdated(model));
            }
        }

        private void OnBoardReinitialized(object dto)
        {
            // Uses the same build and null check as BoardOnJoin, but raises BoardReinitialized
            // instead.
            var model = _boardModelBuilder.Build(dto as SocialLiftBoardDto);

            if (model != null)
            {
                _gameThreadEnvironment.MarshalAsync(() => BoardReinitialized(model));
            }
        }

        private void QuestionMarkRewarded(object dto)
        {
            if (dto is SocialLiftBoardRewardDto compactDto)
            {
                // The reward's question mark is copied field by field into the event data, so
                // compactDto.questionMark must not be null here.
                var model = new SlotSnakeRewardData
                {
                    type = compactDto.type,
                    questionMark = new SlotSnakeBoardQuestionMark
                    {
                        position = compactDto.questionMark.position,
                        level = compactDto.questionMark.level,
                    }
                };
                _gameThreadEnvironment.MarshalAsync(() => PrizeRewarded(model));
            }
        }

        private void BoardPinMoved(object dto)
        {
            if (dto is SocialLiftBoardPinMovedDto compactDto)
            {
                SlotSnakeBoardCellConnector connector;
                // A move without a connector still gets a connector object, with an empty type and
                // cells 0 and 0, so subscribers always receive a non-null connector.
                if (compactDto.connector != null)
                {
                    connector = new SlotSnakeBoardCellConnector
                    {
                        connectorType = compactDto.connector.connectorType,
                        startCell = compactDto.connector.startCell,
                        endCell = compactDto.connector.endCell,
                    };
                }
                else
                {
                    connector = new SlotSnakeBoardCellConnector
                    {
                        connectorType = string.Empty,
                        startCell = 0,
                        endCell = 0,
                    };
                }


                // Copies each question mark in the payload into board question mark data, keeping
                // their order.
                var questionMarks = QuestionMarksFoReset(compactDto);

                var model = new SlotSnakePinUpdatedData
                {
                    newPinPosition = compactDto.newPinPosition,
                    previousPinPosition = compactDto.previousPinPosition,
                    connector = connector,
                    questionMarks = questionMarks.ToArray(),
                };
                _gameThreadEnvironment.MarshalAsync(() => PinMoved(model));
            }
        }

        private List<SlotSnakeBoardQuestionMark> QuestionMarksFoReset(SocialLiftBoardPinMovedDto dto)
        {
            var questionMarks = new List<SlotSnakeBoardQuestionMark>();

            // dto.questionMarks is iterated directly, so the payload must carry a list, possibly
            // empty, for the move to be reported.
            foreach (var question in dto.questionMarks)
            {
                var questionModel = new SlotSnakeBoardQuestionMark
                {
                    level = question.level,
                    position = question.position
                };
                questionMarks.Add(questionModel);
            }
            return questionMarks;
        }


        private void OnDicesRolling(object dto)
        {
            // Dice payloads go through the dices model builder, and a null result raises nothing.
            var model = _dicesModelBuilder.Build(dto as SocialLiftDicesDto);

            if (model != null)
            {
                _gameThreadEnvironment.MarshalAsync(() => DicesUpdated(model));
            }
        }

        private void OnDicesTimerTick(object dto)
        {
            if (dto is DicesRollingTimerDto compactDto)
            {
                _gameThreadEnvironment.MarshalAsync(() =>
                {
                    // The timer data is built inside the marshalled callback from the remaining
                    // seconds in the payload.
                    var data = new SlotSnakeDicesTimeData
                    {
                        timeToRollInSec = compactDto.timeToRollInSec,
                    };
                    DicesTimerUpdated(data);
                });
            }
        }

        private void OnQmarkLevelChanged(object dto)
        {
            if (!(dto is SocialLiftQmarkLevelChangedDto compactDto))
            {
                return;
            }


            _gameThreadEnvironment.MarshalAsync(() =>
            {
                // A restore message raises only QmarkSaved, and only when it belongs to the
                // current user. For any other user it is dropped without raising an event.
                if (compactDto.needToRestore)
                {
                    if (_gameSession.UserId == compactDto.UserId)
                    {
                        QmarkSaved();
                    }

                    return;
                }
                var data = new SlotSnakeQmarkLevelChangedData
                {
                    questionMark = new SlotSnakeBoardQuestionMark
                    {
                        level = compactDto.questionMark.level,
                        position = compactDto.questionMark.position
                    }
                };
                var specialSignalData = new SpecialSignalData
                {
                    userId = compactDto.UserId
                };
                // SpecialSignal is raised for every non-restore level change, carrying the id of
                // the user who made it, before either level event fires.
                SpecialSignal(specialSignalData);

                // Another player's change raises QmarkLevelUpdateImmediately, and the current
                // user's change raises QmarkLevelChanged instead, so each change reaches exactly
                // one of the two level events.
                if (_gameSession.UserId != compactDto.UserId)
                {
                    QmarkLevelUpdateImmediately(data);
                    return;
                }

                QmarkLevelChanged(data);
            });
        }

        public void Dispose()
        {
            // Disposes the subscriptions made in Initialize.
            _ixtalorSubscriptions.DisposeAll();
        }
    }
}
