/*
 * Drives one character's view in a room: it places the character on its start cell, walks it cell
 * by cell along paths given by callers, and plays standing, moving, machine, win and leaving
 * animations with their sounds. Each animation step first asks the state manager for a transition
 * and is skipped when refused, so the allowed transitions decide which animations can run. State
 * changes and bubble clicks are re-raised as this presenter's events, with the user id added to
 * state changes. Slot machine cells change where the character stands and add getting up before a
 * walk and sitting down after it. The dispose token is checked after awaits so work stops once
 * disposal begins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Src.Utils;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Shared.Utils;
using BRITEVEX.SocialLift.Character.Model;
using BRITEVEX.SocialLift.Character.View;
using BRITEVEX.SocialLift.Room.CellMap.Model;
using BRITEVEX.SocialLift.Room.CellMap.Model.IsometricModel;
using BRITEVEX.SocialLift.Room.Model;

namespace BRITEVEX.SocialLift.Character.Presenter
{
    public class CharacterPresenter : PresenterBase<ICharacterView>, ICharacterPresenter
    {
        public CharacterType CharacterType => _characterModel.CharacterType;
        public CharacterDirection CharacterDirection => _characterModel.Direction;
        /// <summary>
        /// Both events start with empty handlers, so they can be invoked without a null check.
        /// </summary>
        public event Action<string, CharacterState, CharacterState> StateChanged = (a, c, e) => { };
        public event Action<CharacterType> OwnCharacterBubbleClick = a => { };
        /// <summary>
        /// Cells still to walk; UpdateNewPath replaces its contents and the MoveCharacter loop
        /// drains it, so a path given during a walk is taken up by the running loop.
        /// </summary>
        private readonly Queue<IsometricCell> _path = new Queue<IsometricCell>();
        private readonly ICharacterStateManager _stateManager;
        private readonly CharacterBubblePresenter _bubblePresenter;
        private readonly CharacterSoundPresenter _soundPresenter;
        private readonly CharacterModel _characterModel;
        private readonly RoomModel _roomModel;
        private CancellationToken _disposeToken;
        /// <summary>
        /// Delays the first spin of other players' characters; null whenever no delay is pending.
        /// </summary>
        private GameTimer _animationStartDelayTimer;
        private bool IsExistNextCellOfPath => _path.Count > 0;

        /// <summary>
        /// The cell the character stands on or is heading to; starts as the init cell and advances
        /// one cell per step of a walk.
        /// </summary>
        private IsometricCell _currentTargetCell = IsometricCell.Empty;

        public IsometricCell CurrentTargetCell
        {
            get => _currentTargetCell;
            private set => _currentTargetCell = value;
        }

        ContainerNode ICharacterPresenter.ViewContainer => ViewContainer;

        public CharacterPresenter(
                PresenterParameters parameters,
                CharacterPresenterParameter models,
                ICharacterStateManager stateManager) : base(parameters)
        {
            _stateManager = stateManager;
            _characterModel = models.Character;
            _roomModel = models.Room;
            _disposeToken = models.DisposeToken;
            _bubblePresenter = models.BubblePresenter;
            _soundPresenter = models.SoundPresenter;

            // InitCharacter already changes state, but no outside handler can be attached before
            // the constructor returns; ResendStates lets listeners get the current state
            // afterwards.
            Subscribe();
            InitCharacter(models.InitCell,_characterModel);
        }
		/// <summary>
		/// Forwards state manager transitions with this character's user id, and forwards bubble
		/// clicks unchanged.
		/// </summary>
		private void Subscribe()
        {
            _stateManager.StateChanged += 
                (previousState, currentState) => { StateChanged(_characterModel.UserId, previousState, currentState); };

            _bubblePresenter.OwnCharacterBubbleClick += characterType => { OwnCharacterBubbleClick(characterType); };
        }
        /// <summary>
        /// Draw order uses the init cell while the machine check uses the model's position. A
        /// character on a machine cell is placed at the cell's bottom point and goes straight to
        /// sitting behind the machine; any other character stands at the cell centre.
        /// </summary>
        private void InitCharacter(IsometricCell characterInitCell,CharacterModel characterModel)
        {
            SetCharacterDrawOrder(characterInitCell.Position);
            CurrentTargetCell = characterInitCell;
            
            var cellContent = _roomModel.GetCellContent(characterModel.Position);
            if (cellContent.ContentType == CellContentType.SlotMachine)
            {
                // The own character spins at once; others get a random delay between 0 and 2000
                // ms, e.g. 750 ms, which staggers when their spins start.
                int delayMs = characterModel.IsOwnCharacter ? 0 : RandomUtils.GetIntRandom(0, CharacterSettings.MaxPlayingAnimationStartDelayMs);
                ShowPlayMachineAnimation(delayMs);
                View.Position = characterInitCell.BottomPoint;
                return;
            }

            ShowStandingAnimation(characterModel.Direction);
            View.Position = characterInitCell.CenterPoint;
        }

        private void SetCharacterDrawOrder(CellPosition characterPosition)
        {
            // Nothing happens while there is no view container.
            if (ViewContainer != null)
            {
                // Draw order is the row and column ids joined as decimal text and parsed back,
                // e.g. row 3, column 12 gives "3" + "12" = 312.
                ViewContainer.DrawOrder = Convert.ToInt32(characterPosition.RowId.ToString() + characterPosition.ColumnId);
            }
        }

        /// <summary>
        /// Replaces any queued cells with newPath. If the character is already moving or getting
        /// up, the running MoveCharacter loop takes the new cells and this call returns at once, so
        /// only one walk runs at a time; otherwise a new walk starts and the task completes when it
        /// ends.
        /// </summary>
        public async Task UpdateNewPath(IsometricCell[] newPath, bool ensureGameThread = true)
        {
            if (ensureGameThread)
            {
                // Callers off the game logic thread pass false to skip this check.
                Guard.EnsureThread( Guard.ThreadType.GameLogic);
            }    
            
            _path.Clear();
            newPath.Each( cell=>_path.Enqueue(cell));
         
            if(_stateManager.CurrentState == CharacterState.Moving
               || _stateManager.CurrentState == CharacterState.GetUpFromMachine)
                return;
            
            await MoveCharacter();
        }

        public void StartInactiveCounter(float timeSec)
        {
            _bubblePresenter.StartInactiveCounter(timeSec);
        }

        public void HideInactiveCounter()
        {
            _bubblePresenter.HideInactiveCounter();
        }

        public void ShowBigMegaWinAnimation(string type)
        {
            _bubblePresenter.ShowBigMegaWinAnimation(type);
        }
        
        public void ShowEmoji(String emojiUrl, Int32 displayPeriodMs)
        {
            _bubblePresenter.ShowEmoji(emojiUrl, displayPeriodMs);
        }
        
        public void ShowOnFireLevel(String userId)
        {
            // The level is looked up in the room model by the given user id, not taken from this
            // character's model.
            _bubblePresenter.ShowOnFireLevel(_roomModel.GetOnFireLevel(userId));
        }

        #region MovingToCell
        
        private IsometricCell GetNextCellOfPath()
        {
            return _path.Dequeue();
        }

        /// <summary>
        /// Gets up from a machine first if needed, then switches to Moving; if that transition is
        /// refused the method returns and the queued cells stay queued. Each dequeued cell is
        /// animated from the previous cell's point to its own, and a cell with the same position as
        /// the previous one is passed without animation. Once the queue is empty, or the dispose
        /// token breaks the loop, FinishMoving sets the end state.
        /// </summary>
        private async Task MoveCharacter()
        {
            await PrepareMoving();
            if (_disposeToken.IsCancellationRequested) return;
            
            if(!_stateManager.TryChangeState(CharacterState.Moving)) return;
            while (IsExistNextCellOfPath)
            {
                var previousCell = CurrentTargetCell; 
                CurrentTargetCell = GetNextCellOfPath();
                // E.g. a path starting with the cell the character already occupies produces no
                // movement for that first cell.
                var isEmptyMoving = previousCell.Position == CurrentTargetCell.Position;
                
                if (!isEmptyMoving)
                {
                    // Machine cells use their bottom point and other cells their centre, matching
                    // where InitCharacter places the character.
                    var previousPoint = CalculatePointOfMoving(previousCell);
                    var targetPoint = CalculatePointOfMoving(CurrentTargetCell);
            
                    await MoveFromToPosition(previousPoint, targetPoint);
                    if (_disposeToken.IsCancellationRequested) break;
                }   
            }

            FinishMoving();
        }
        private async Task PrepareMoving()
        {
            if (_roomModel.GetCellContent(CurrentTargetCell.Position).ContentType == CellContentType.SlotMachine)
            {
                await ShowGetUpFromMachineAnimation();
            }
        }
        private async Task MoveFromToPosition(Vector2D from, Vector2D to)
        {
            // The direction is written back into the shared model, so the standing animation after
            // the walk faces the last step.
            _characterModel.Direction = from.GetCharacterDirection(to);
            ShowMovingAnimation(_characterModel.Direction);

            // For the four listed directions the draw order switches to the target cell before the
            // move; for all others it switches only after arrival.
            if (CharacterSettings.FirstOrderingDirections.Contains(_characterModel.Direction))
            {
                SetCharacterDrawOrder(CurrentTargetCell.Position);
            }

            await View.MoveTo(to);
            if (_disposeToken.IsCancellationRequested) return;

            if (!CharacterSettings.FirstOrderingDirections.Contains(_characterModel.Direction))
            {
                SetCharacterDrawOrder(CurrentTargetCell.Position);
            }

            // Both moving sounds stop after each step; the next step's ShowMovingAnimation starts
            // one again.
            _soundPresenter.StopMovingSound();
        }
        private void FinishMoving()
        {
            var cellContent = _roomModel.GetCellContent(CurrentTargetCell.Position);
            if (cellContent.ContentType == CellContentType.SlotMachine)
            {
                // Not awaited, so MoveCharacter and UpdateNewPath complete before the sit-down
                // animation does.
                ShowSeatAndPlayMachineAnimation(CurrentTargetCell.Position);
                return;
            }

            ShowStandingAnimation(_characterModel.Direction);
        }

        private Vector2D CalculatePointOfMoving(IsometricCell cell)
        {
            var cellContent = _roomModel.GetCellContent(cell.Position);
            
            if (cellContent.ContentType == CellContentType.SlotMachine)
            {
                return cell.BottomPoint;
            }
            
            return cell.CenterPoint;
        }

        #endregion

        #region Animations

        #region Commom
        
        private void ShowStandingAnimation(CharacterDirection direction)
        {
            // A refused transition leaves the view unchanged, e.g. from SittingBehindMachine,
            // which does not allow Standing.
            if(!_stateManager.TryChangeState(CharacterState.Standing)) return;
            View.ShowStandingAnimation(direction);
        }
        
        private void ShowMovingAnimation(CharacterDirection direction)
        {
            // No state change here; MoveCharacter has already switched to Moving before the first
            // step.
            View.ShowMovingAnimation(direction);
            _soundPresenter.PlayMovingSound();
        }

        private async Task ShowSeatAndPlayMachineAnimation(CellPosition machinePosition)
        {
            // The draw order moves to the machine cell before the sit-down animation starts.
            SetCharacterDrawOrder(machinePosition);
            await ShowSitDownAtMachineAnimation();
            if (_disposeToken.IsCancellationRequested) return;

            // Called with no delay, so the spin begins right after sitting.
            ShowPlayMachineAnimation();
        }

        #endregion

        #region LuckySpin
        
        private async Task ShowSitDownAtMachineAnimation()
        {
            // Allowed only from Moving or GetUpFromMachine; otherwise no sound or animation plays
            // and the method returns at once.
            if(!_stateManager.TryChangeState(CharacterState.SitDownAtMachine)) return;
            
            _soundPresenter.PlaySittingToMachineSound();
            await View.ShowSeatToMachineAnimation();
            if (_disposeToken.IsCancellationRequested) return;
            _soundPresenter.StopSittingToMachineSound();
        }
        
        /// <summary>
        /// Moves to SittingBehindMachine, which is allowed from Unknown and SitDownAtMachine. A
        /// zero delay spins at once; any other value replaces a pending timer with a new one that
        /// starts the spin when it elapses.
        /// </summary>
        private void ShowPlayMachineAnimation(int animationStartDelayMs = 0)
        {
            if(!_stateManager.TryChangeState(CharacterState.SittingBehindMachine)) return;
            
            View.ShowSeatingBehindMachineAnimation();

            if (animationStartDelayMs == 0)
            {
                ShowMachineSpinAnimation();
                return;
            }
            
            RemoveAnimationStartDelayTimer();
            CreateAndStartAnimationStartDelayTimer(animationStartDelayMs);
        }

        private void CreateAndStartAnimationStartDelayTimer(int animationStartDelayMs)
        {
            // ShowMachineSpinAnimation detaches and stops this timer as its first step, so its
            // handler runs at most once per timer.
            _animationStartDelayTimer = new GameTimer(animationStartDelayMs, GameTimer.TimerMode.Continue);
            _animationStartDelayTimer.Elapsed += ShowMachineSpinAnimation;
            _animationStartDelayTimer.Start();
        }
        
        private void RemoveAnimationStartDelayTimer()
        {
            if (_animationStartDelayTimer is null) return;
            
            _animationStartDelayTimer.Elapsed -= ShowMachineSpinAnimation;
            _animationStartDelayTimer.Stop();
            _animationStartDelayTimer = null;
        }
        
        /// <summary>
        /// Public, so an outside call also cancels a pending delay timer before switching to
        /// PlayingMachine, which is allowed from Unknown, SittingBehindMachine and BigMegaWin.
        /// </summary>
        public void ShowMachineSpinAnimation()
        {
            RemoveAnimationStartDelayTimer();
            
            if(!_stateManager.TryChangeState(CharacterState.PlayingMachine)) return;
            
            View.ShowSpinMachineAnimation();
        }

        #endregion

        #region Win

        /// <summary>
        /// Allowed only from SittingBehindMachine or PlayingMachine; a refused transition returns a
        /// completed task, so callers can await the result either way.
        /// </summary>
        public Task ShowWinAnimation()
        {
            if (!_stateManager.TryChangeState(CharacterState.BigMegaWin))
            {
                return Task.CompletedTask;
            }

            return View.ShowWinAnimation();
        }

        #endregion

        #region Left

        /// <summary>
        /// Allowed from SitDownAtMachine, SittingBehindMachine, PlayingMachine and BigMegaWin.
        /// While in this state UpdateNewPath only queues cells, and MoveCharacter then switches to
        /// Moving, which GetUpFromMachine permits.
        /// </summary>
        private async Task ShowGetUpFromMachineAnimation()
        {
            if(!_stateManager.TryChangeState(CharacterState.GetUpFromMachine)) return;
            
            _soundPresenter.PlayGetOutOfMachineSound();
            await View.ShowLeaveMachineAnimation();
            if (_disposeToken.IsCancellationRequested) return;
            _soundPresenter.StopGetOutOfMachineSound();
        }

        #endregion

        /// <summary>
        /// LeftRoom is allowed from every listed state, and LeftRoom itself has no next states, so
        /// a second call just returns a completed task.
        /// </summary>
        public Task ShowDisappearanceAnimation()
        {
            if (!_stateManager.TryChangeState(CharacterState.LeftRoom))
            {
                return Task.CompletedTask;
            }

            return View.ShowDisappearanceAnimation();
        }
        #endregion
        
        public void SetVisibility(bool visibility)
        {
            View.SetVisibility(visibility);
        }

        public void DisposeView()
        {
            View.Dispose();
        }

        public void ResendStates()
        {
            // Raises StateChanged again with the stored previous and current states without any
            // transition, e.g. for a listener attached after the constructor.
            StateChanged.Invoke(_characterModel.UserId, _stateManager.PreviousState, _stateManager.CurrentState);
        }

        protected override void OnViewDispose()
        {
            // Stops and detaches a pending spin-delay timer before the base disposal runs.
            RemoveAnimationStartDelayTimer();
            base.OnViewDispose();
        }
    }

	/// <summary>
	/// Bundles the per-character inputs for CharacterPresenter, whose constructor reads each field
	/// once.
	/// </summary>
	public class CharacterPresenterParameter
	{
		public readonly CharacterModel Character;
		public readonly RoomModel Room;
		public readonly IsometricCell InitCell;
		public readonly CancellationToken DisposeToken;
		public readonly CharacterBubblePresenter BubblePresenter;
		public readonly CharacterSoundPresenter SoundPresenter;

		public CharacterPresenterParameter(
            CharacterModel model,
            RoomModel room,
            IsometricCell initCell,
            CancellationToken disposeToken,
            CharacterBubblePresenter bubblePresenter,
			CharacterSoundPresenter soundPresenter)
		{
            Character = model;
			Room = room;
            InitCell = initCell;
			DisposeToken = disposeToken;
			BubblePresenter = bubblePresenter;
			SoundPresenter = soundPresenter;
		}
	}
}
