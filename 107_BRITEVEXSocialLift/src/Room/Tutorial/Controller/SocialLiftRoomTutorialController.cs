/*
 * Decides which of two room tutorials the local player sees and marks them finished through the
 * tutorial service. Availability of each is read once in OnStart; ReInit then evaluates the room
 * and subscribes to position changes and character additions, and each such event re-runs
 * ShowTutorialsIfAvailable. That method reads the room model (free machines, the content at the
 * player's cell) and the character repository, then tells the presenter to show the seat tooltip
 * with chair glow, the changing-floor tooltip, or nothing. Sitting at a slot machine completes the
 * seating tutorial, while FinishChangingFloorTutorial is called from outside to complete the other
 * one.
 */
using BRITEVEX.Contracts.Session;
using BRITEVEX.SocialLift.Room.Model;
using BRITEVEX.SocialLift.Room.Tutorial.Presenter;
using BRITEVEX.SocialLift.Room.Tutorial.Service;
using SF.Common.Controllers.Infra;
using BRITEVEX.SocialLift.Character.Repository;
using BRITEVEX.SocialLift.Service;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using Monosyne;
using System.Threading.Tasks;

namespace BRITEVEX.SocialLift.Room.Tutorial.Controller
{
    public class SocialLiftRoomTutorialController : ControllerBase
    {
        /// <summary>
        /// Tutorial keys passed to the tutorial service for both the availability check and the
        /// finish call.
        /// </summary>
        public const string SeatingTutorialName = "SocialLiftRoomSeating";
        public const string ChangingFloorTutorialName = "SocialLiftChangingFloor";
        /// <summary>
        /// Delay in milliseconds between the player's own character appearing and the first
        /// tutorial evaluation.
        /// </summary>
        private const int FirstStartTutorialTimeMs = 1200;
        
        private readonly ISocialLiftTutorialService _tutorialService;
        private readonly ISocialLiftRoomService _roomService;
        private readonly ISocialLiftRoomTutorialPresenter _tutorialPresenter;
        private readonly ICharacterPresenterReadOnlyRepository _characterRepository;
        private readonly string _ownUserId;
        
        /// <summary>
        /// Both flags are false until OnStart, so any evaluation before then hides everything; each
        /// is cleared again once its tutorial is finished here.
        /// </summary>
        private bool _isSeatingTutorialAvailable;
        private bool _isChangingFloorTutorialAvailable;

        public SocialLiftRoomTutorialController(SocialLiftRoomTutorialControllerParameter parameter,
            IGameSession gameSession, ISocialLiftTutorialService tutorialService) 
        {
            _tutorialService = tutorialService;
            
            _roomService = parameter.RoomService;
            _characterRepository = parameter.CharacterRepository;

            _ownUserId = gameSession.UserId;
            _tutorialPresenter = parameter.Presenter;
        }

        private void OnUserPositionHasChanged(string userId)
        {
            ShowTutorialsIfAvailable();
        }
        
        private void ShowTutorialsIfAvailable()
        {
            // With the player's character on screen, the seating condition (seated, or a machine
            // free) and the floor condition (not seated and no machine free) are exact opposites,
            // so when both tutorials are available exactly one is chosen. Example: player standing
            // and GetFreeMachines returns an empty array gives the floor tooltip; one id returned
            // gives seating.
            if (!CanShowSeatingTutorial && !CanShowChangingFloorTutorial)
            {
                HideAllTutorials();
                return;
            }

            if (CanShowChangingFloorTutorial)
            {
                _tutorialPresenter.HideSeatTutorial();
                // Passing true marks the tooltip as shown by the master, so only hide calls that
                // also pass true can remove it.
                _tutorialPresenter.ShowChangingFloorTooltip(true);
                return;
            }
            
            if (CanShowSeatingTutorial)
            {
                // Being seated at a machine is what completes the seating tutorial, so it is
                // finished here instead of shown.
                if (IsOwnUserPlayingMachine)
                {
                    FinishRoomSeatingTutorial();
                    return;
                }

                // RefreshSeatingTutorial first waits for the seat tooltip, then lights the chairs
                // that are free at that moment.
                _tutorialPresenter.HideChangingFloorTooltip(true);
                RefreshSeatingTutorial();
                return;
            }
            
            HideAllTutorials();
        }

        private void HideAllTutorials()
        {
            _tutorialPresenter.HideSeatTutorial();
            _tutorialPresenter.HideChangingFloorTooltip(true);
        }

        private bool IsOwnUserPlayingMachine
        {
            // The player counts as playing when the cell at their position holds slot-machine
            // content.
            get { return _roomService.RoomModel.GetUserPositionContent(_ownUserId).ContentType == CellContentType.SlotMachine; }
        }

        private bool IsAllMachinesOccupied
        {
            get { return _roomService.RoomModel.GetFreeMachines().Length == 0; }
        }

        private bool CanShowSeatingTutorial
        {
            get
            {
                if (!_isSeatingTutorialAvailable)
                {
                    return false;
                }
                
                // Seating is offered while the player is seated (so it can be finished) or while
                // at least one machine is free, and only once the player's character exists in the
                // repository.
                return (IsOwnUserPlayingMachine || !IsAllMachinesOccupied) && HasCharacterForOwnUserOnScreen;
            }
        }

        private bool CanShowChangingFloorTutorial
        {
            get
            { 
                return _isChangingFloorTutorialAvailable && !IsOwnUserPlayingMachine && IsAllMachinesOccupied && HasCharacterForOwnUserOnScreen;
            }
        }

        private bool HasCharacterForOwnUserOnScreen
        {
            get { return _characterRepository.IsExist(_ownUserId); }
        }

        private void FinishRoomSeatingTutorial()
        {
            _tutorialPresenter.HideSeatTutorial();
            // Clearing the flag keeps later evaluations from showing or finishing the seating
            // tutorial again.
            _isSeatingTutorialAvailable = false;

            _tutorialService.Finish(SeatingTutorialName);
        }

        public void ReInit()
        {
            // Evaluates the current room state at once, then re-subscribes so later changes re-run
            // the evaluation.
            ShowTutorialsIfAvailable();
            ReSubscribe();
        }

        private void ReSubscribe()
        {
            // Removing before adding keeps exactly one handler attached however often ReInit runs.
            _roomService.UserPositionHasChanged -= OnUserPositionHasChanged;
            _roomService.UserPositionHasChanged += OnUserPositionHasChanged;

            _characterRepository.Added -= OnCharacterAdded;
            _characterRepository.Added += OnCharacterAdded;
        }

        private async void OnCharacterAdded()
        {
            if (_characterRepository.IsExist(_ownUserId))
            {
                // The handler detaches itself once the own character is present, so the delayed
                // first evaluation runs at most once per subscription; additions of other
                // characters before that do nothing.
                _characterRepository.Added -= OnCharacterAdded;
                try {
                // The wait runs on the presenter's frame pulse and is cancelled through
                // DisposeToken; cancellation ends the handler silently, and the alive check below
                // keeps a stopped controller from touching the presenter.
                await GameTimer.Wait(FirstStartTutorialTimeMs, _tutorialPresenter.ViewContainer.GetFramePulse(), DisposeToken);   
                } catch (System.Threading.Tasks.TaskCanceledException) {
                    return;
                }
                if (IsControllerAlive) {
                    ShowTutorialsIfAvailable();
                }
                    
            }
        }

        private async Task RefreshSeatingTutorial()
        {
            await _tutorialPresenter.ShowTooltipSeatMachine();
            
            // The tooltip task may complete after the controller has stopped, so the presenter is
            // not touched then.
            if(!IsControllerAlive)
            {
                return;
            }
            
            var freeMachineIds = _roomService.RoomModel.GetFreeMachines();
            _tutorialPresenter.PlayChairGlowAnimation(freeMachineIds);
        }

        public void FinishChangingFloorTutorial()
        {
            HideAllTutorials();
            // Stops further position events from re-showing tutorials once the floor tooltip is
            // closed.
            _roomService.UserPositionHasChanged -= OnUserPositionHasChanged;
            // The tutorial is recorded as finished only when its show conditions hold at the
            // moment of the call; otherwise the flag and the service are left unchanged.
            if (!CanShowChangingFloorTutorial)
            {
                return;
            }
            
            _isChangingFloorTutorialAvailable = false;
            
            _tutorialService.Finish(ChangingFloorTutorialName);
        }

        protected override void OnInitialize()
        {}

        protected override void OnStart()
        {
            _isSeatingTutorialAvailable = _tutorialService.IsTutorialAvailable(SeatingTutorialName);
            _isChangingFloorTutorialAvailable = _tutorialService.IsTutorialAvailable(ChangingFloorTutorialName);
        }

        protected override void OnStop()
        {
            // Detaches both handlers; ReInit attaches them again.
            _roomService.UserPositionHasChanged -= OnUserPositionHasChanged;
            _characterRepository.Added -= OnCharacterAdded;
        }

        protected override void OnDispose()
        {}
    }

    /// <summary>
    /// Carries the room service, presenter and character repository into the controller's
    /// constructor.
    /// </summary>
    public class SocialLiftRoomTutorialControllerParameter
    {
        public readonly ISocialLiftRoomService RoomService;
        public readonly ISocialLiftRoomTutorialPresenter Presenter;
        public readonly ICharacterPresenterReadOnlyRepository CharacterRepository;

        public SocialLiftRoomTutorialControllerParameter(
            ISocialLiftRoomService roomService, ISocialLiftRoomTutorialPresenter presenter, 
            ICharacterPresenterReadOnlyRepository characterRepository)
        {
            Presenter = presenter;
            CharacterRepository = characterRepository;
            RoomService = roomService;
        }
    }
}
