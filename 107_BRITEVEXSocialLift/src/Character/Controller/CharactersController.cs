/*
 * Keeps the room's character views in step with the room service. For each user in the room model,
 * it builds a character presenter with bubble and sound presenters, places the view on the cell
 * map and stores the presenter in a repository keyed by user id. As room events arrive, it then
 * moves, replaces or removes that presenter. Clicks on hall cells become position requests for the
 * current user, and a current user found on a slot machine cell is sent to a nearby free cell.
 * ReInit rebuilds everything from the room model, and async steps check IsControllerAlive after
 * awaits so that work stops once the controller has shut down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Src.Utils;
using BRITEVEX.AutofacExtensions.Factories;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SocialLift.Api.Models.BigMegaWin;
using BRITEVEX.SocialLift.Api.Models.PositionOccupied;
using BRITEVEX.SocialLift.Character.Model;
using BRITEVEX.SocialLift.Character.Model.Builders;
using BRITEVEX.SocialLift.Character.Presenter;
using BRITEVEX.SocialLift.Character.Repository;
using BRITEVEX.SocialLift.Character.View;
using BRITEVEX.SocialLift.Character.View.Bubble;
using BRITEVEX.SocialLift.Character.View.Factory;
using BRITEVEX.SocialLift.Character.View.Sounds;
using BRITEVEX.SocialLift.CharacterSelection.Controller;
using BRITEVEX.SocialLift.Room.CellMap.Model;
using BRITEVEX.SocialLift.Room.CellMap.Presenter;
using BRITEVEX.SocialLift.Room.Model;
using BRITEVEX.SocialLift.Service;
using XLog;


namespace BRITEVEX.SocialLift.Character.Controller
{
    public class CharactersController : UIControllerBase
    {
        /// <summary>
        /// The logger is looked up on each access, not cached.
        /// </summary>
        private Logger Log => LogManager.Default.GetLogger(nameof(CharactersController));
        /// <summary>
        /// Raised with the user id, previous state and current state after any direction update to
        /// the room model. It starts as an empty lambda so it can be invoked without a null check.
        /// </summary>
        public event Action<string, CharacterState, CharacterState> CharacterStateChanged = (a, c, e) => { };

        private readonly IGameSession _gameSession;
        private readonly IControllerFactory _controllerFactory;
        private readonly ICharacterViewFactory _characterViewFactory;
        private readonly IPresenterFactory _presenterFactory;
        
        private readonly ICharacterPresenterRepository _characterRepository;
        private readonly ISocialLiftRoomService _roomService;
        private readonly ISocialLiftBigMegaWinService _bigMegaWinService;
        private readonly ICellMapPresenter _cellMapPresenter;
        
        /// <summary>
        /// Prevents a second selection screen while one is open; it is set before, and cleared
        /// after, the awaited controller creation in ShowSelectionScreen.
        /// </summary>
        private bool _characterSelectionScreenIsOpen;

        /// <summary>
        /// Some services arrive directly and the rest through the parameter object; no
        /// subscriptions happen until OnStart.
        /// </summary>
        public CharactersController(IUIFactory uiFactory, IOverlayFactory overlayFactory, IGameSession gameSession, IControllerFactory controllerFactory, ICharacterViewFactory characterViewFactory, IPresenterFactory presenterFactory, CharactersControllerParameter parameter) 
            : base(uiFactory, overlayFactory)
        {
            _gameSession = gameSession;
            _controllerFactory = controllerFactory;
            _characterViewFactory = characterViewFactory;
            _presenterFactory = presenterFactory;
            
            _characterRepository = parameter.CharacterRepository;
            _cellMapPresenter = parameter.CellMapPresenter;
            _roomService = parameter.RoomService;
            _bigMegaWinService = parameter.BigMegaWinService;
        }
      

        protected override void OnInitialize()
        {
        }
        

        protected override void OnStart()
        {
            // Only listeners are attached here; characters are built when ReInit is called.
            AddUserEventListeners();
        }


        /// <summary>
        /// Removes every presenter's view from the cell map, empties the repository, then rebuilds
        /// all characters from the room model, optionally under an overlay.
        /// </summary>
        public async Task ReInit(bool withOverlay)
        {
            // Views must leave the grid before Clear, because after clearing, the repository no
            // longer lists them.
            _characterRepository.All.Each(presenter => _cellMapPresenter.RemoveObject(presenter.ViewContainer));
            _characterRepository.Clear();
            
            // The returned task is not awaited, so the restore starts without waiting for the
            // current user's position request.
            InitCurrentUser();
            if (withOverlay) await RestoreExistUsersWithOverlay();
            else await RestoreExistUsers();
        }

        

        //Methods for user changes
        private void OnUserLeft(CharacterModel characterModel)
        {
            RemoveCharacter(characterModel.UserId);
        }
        
        /// <summary>
        /// Looks the user up in the room model on every call; that model, not the event, supplies
        /// the position the character moves to.
        /// </summary>
        private void OnUserPositionHasChanged([NotNull]string userId)
        {
            Guard.EnsureThread(Guard.ThreadType.AnyThread);
            if (_roomService.RoomModel.Users.TryGetValue(userId, out CharacterModel user))
            {
                MoveOrAddCharacter(user);                
            }
            else
            {
                Log.Warn($"OnUserPositionHasChanged. User {userId} hasn't found in the room.");
            }
        }

        private async Task RestoreExistUsersWithOverlay()
        {
            // The overlay returned by Show is disposed when the using block ends, whether the
            // restore finishes or throws.
            using (OverlayFactory.Show(ViewContext))
            {
                await RestoreExistUsers();
            }
        }
        
        private async Task RestoreExistUsers()
        {
            // The users are copied to an array first, so the room's collection can change while
            // the creations are awaited.
            var charModels = _roomService.RoomModel.Users.Values.ToArray();
            var tasks = new List<Task>(charModels.Length);
            foreach (var characterModel in charModels)
            {
                // Clearing IsNewCharacter means restored users appear without the appearance
                // animation, which is played only for new characters.
                characterModel.IsNewCharacter = false;
                tasks.Add(AddCharacterIfNeed(characterModel));
            }

            // All presenters are created in parallel and stay invisible; they are shown together
            // once every creation has finished.
            await Task.WhenAll(tasks);
            if (!IsControllerAlive) return;
            _characterRepository.All.Each(presenter => presenter.SetVisibility(true));
            
            // Runs last, so that a current user left on a slot machine cell is moved off it once
            // the characters exist.
            GetUpFromMachineIfNeed();
        }

        private async Task InitCurrentUser()
        {
            // A random free entry cell is requested only when the current user is absent from the
            // room; if the room service then reports the change, OnUserPositionHasChanged adds the
            // character.
            if (!_roomService.RoomModel.IsUserExistInRoom(_gameSession.UserId))
            {
                var cellPosition = _roomService.RoomModel.GetRandomFreeEntryCell();
                await RequestChangeCurrentUserPosition(cellPosition);
            }
        }
        
        private Task RequestChangeCurrentUserPosition(CellPosition position)
        {
            // The request is given DisposeToken, the same token passed to each character
            // presenter.
            return _roomService.ChangeCurrentUserPosition(position, DisposeToken);
        }

        

        //Methods for add user
        private void AddUserEventListeners()
        {
            // The cell map presenter may be null here; then clicks are not handled, but room
            // events still are.
            if (_cellMapPresenter != null)
            {
                _cellMapPresenter.CellClicked += OnHallCellClicked;
            }
            
            _roomService.UserPositionHasChanged += OnUserPositionHasChanged;
            _roomService.UserPositionIsOccupied += OnUserPositionIsOccupied;
            _roomService.UserLeft += OnUserLeft;
            _roomService.UserProfileUpdated += OnUserProfileUpdated;
            
            // CharacterBubbleController listens to the same win event; here it drives the
            // character's body animation.
            _bigMegaWinService.BigMegaWinOccurredOverall += OnBigMegaWinOccurred;
        }

        /// <summary>
        /// This is async void because it is an event handler, so nothing awaits it or observes its
        /// exceptions.
        /// </summary>
        private async void OnBigMegaWinOccurred(SocialLiftBigMegaWinOccurredModel model)
        {
            if (_characterRepository.TryGet(model.UserId, out var characterPresenter))
            {
                // after the win animation, character acquires machine animation again and allow user to spin machine
                await characterPresenter.ShowWinAnimation();
                // The controller may have stopped during the animation; in that case the presenter
                // is not touched.
                if (!IsControllerAlive) return;
                characterPresenter.ShowMachineSpinAnimation();
            }
            else
            {
                Log.Warn(LogCategory.Feature | LogCategory.Api, $"Could not show bigMegaWin of user: {model.UserId}, there are no character with this id");
            }
        }

        //if currentUserProfile was updated in another place
        private async void OnUserProfileUpdated(string userId)
        {
            // Rebuilds a character only when its type changed. A user with the same type returns
            // early, and a changed type removes the old presenter without animation and adds a new
            // one; a user with no presenter yet is just added.
            if (_roomService.RoomModel.IsUserExistInRoom(userId))
            {
                var characterModel = _roomService.RoomModel.Users[userId];
                // For example, a user switching character type loses the old view at once and gets
                // a fresh one at their stored position.
                if (_characterRepository.IsExist(userId))
                {   
                    if (_characterRepository.Get(userId).CharacterType == characterModel.CharacterType)
                    {
                        return;
                    }
                    await RemoveCharacter(userId, withAnim:false);
                    if (!IsControllerAlive) return;
                    // Not awaited; adding and moving continue on their own.
                    MoveOrAddCharacter(characterModel);
                }
                else
                {
                    MoveOrAddCharacter(characterModel);                    
                }
            }
        }
        
        private void OnUserPositionIsOccupied(SocialLiftUserPositionOccupiedModel model)
        {
            // The model argument is unused. An occupied-position event either retries placing an
            // absent current user on a random entry cell, or moves a present one off a machine
            // cell.
            if (!_roomService.RoomModel.IsUserExistInRoom(_gameSession.UserId))
            {                
                InitCurrentUser();
            }                        
            else
            {                
                GetUpFromMachineIfNeed();
            }
        }

        /// <summary>
        /// Detaches cell clicks and the handlers of each stored presenter; room and win service
        /// handlers are detached separately in OnStop.
        /// </summary>
        private void RemoveUserEventListeners()
        {
            if (_cellMapPresenter != null)this._cellMapPresenter.CellClicked -= this.OnHallCellClicked;
            if (_characterRepository != null) _characterRepository.All.Each(RemoveCharacterPresenterEventListeners);
        }

        private void AddCharacterPresenterEventListeners(ICharacterPresenter presenter)
        {
            // StateChanged feeds the room model and CharacterStateChanged; OwnCharacterBubbleClick
            // opens the selection screen with the character type it passes.
            presenter.StateChanged += OnCharacterStateChanged;
            presenter.OwnCharacterBubbleClick += ShowSelectionScreen;
        }

        private void RemoveCharacterPresenterEventListeners(ICharacterPresenter presenter)
        {
            presenter.StateChanged -= OnCharacterStateChanged;
            presenter.OwnCharacterBubbleClick -= ShowSelectionScreen;
        }

        private async Task AddCharacterIfNeed(CharacterModel model)
        {
            // The repository is checked twice: once here and again after the awaited creation,
            // because another event for the same user can add a presenter while the view is being
            // built.
            if (_characterRepository.IsExist(model.UserId))
            {
                Log.Warn(LogCategory.Feature | LogCategory.Api, $"Social lift room add character {model.UserId} : user already exists in the user list");
                return;
            }

            //Character presenter creation (this must be performed asynchronously because it calls character view creation)
            var characterPresenter = await CreateAndAddInvisibleCharacterPresenter(model);
            if (!IsControllerAlive) return;
            if (characterPresenter == null)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, $"Social lift room add character {model.UserId} : character presenter weren't created");
                return;
            }

            // Here the newly built presenter has lost that race: its view is disposed and the
            // stored presenter stays.
            if (_characterRepository.IsExist(model.UserId))
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, $"Social lift room add character {model.UserId} : user already exists in the user list");
                characterPresenter.DisposeView();
                return;
            }
            
            // This is the only place a presenter enters the repository. It stays invisible until a
            // restore or a move calls SetVisibility(true).
            _characterRepository.Add(model.UserId, characterPresenter);
        }
        
        //Methods for remove user
        
        private async Task RemoveCharacter(string userId, bool withAnim = true)
        {
            // A user absent from the repository is logged at info level and ignored.
            if (!_characterRepository.IsExist(userId))
            {
                Log.Info(LogCategory.Feature | LogCategory.Api, $"Social lift room remove character : user {userId} not exists in the user list");
                return;
            }
            var characterPresenter = _characterRepository.Get(userId);
            // Listeners are detached before the disappearance animation, so no state events from
            // this presenter arrive while it plays.
            RemoveCharacterPresenterEventListeners(characterPresenter);
            if (withAnim)
            {
                await characterPresenter.ShowDisappearanceAnimation();
            }
            // If the controller stopped during the animation, the grid and repository are left as
            // they are; OnDispose later disposes the repository.
            if (!IsControllerAlive) return;
            _cellMapPresenter.RemoveObject(characterPresenter.ViewContainer);            
            _characterRepository.Remove(userId);
        }

        /// <summary>
        /// Returns null in three cases: the controller stopped during view creation, the factory
        /// gave no view, or a presenter for this user appeared meanwhile. In the last case the new
        /// view is disposed.
        /// </summary>
        private async Task<ICharacterPresenter> CreateAndAddInvisibleCharacterPresenter(CharacterModel characterModel)
        {
            // The view factory gets StopToken, while the presenters created below get
            // DisposeToken.
            var viewModel = new CharacterViewParams(characterModel.CharacterType, StopToken, ViewContext, characterModel.IsOwnCharacter);
            var characterView = await _characterViewFactory.Create(viewModel);
            if (!IsControllerAlive) return null;
            
            if (characterView == null)
            {
                return null;
            }
            
            // This repeats the repository check right after the await, because a concurrent add
            // for the same user can finish first.
            if (_characterRepository.IsExist(characterModel.UserId))
            {
                Log.Warn("View of user with  '" + characterModel.UserId + "' already added. View will be disposed.");
                ((GameComponent)characterView).Dispose();
                return null;
            }
               
            // The appearance animation plays once per model, because the flag is cleared right
            // after it starts, so later rebuilds skip it.
            if (characterModel.IsNewCharacter)
            {
                characterView.ShowAppearanceAnimation();
                characterModel.IsNewCharacter = false;
            }
            
            ((GameComponent)characterView).Visible = false;
            // The view is already hidden when it goes onto the grid, so it can be placed and wired
            // without showing.
            _cellMapPresenter.AddObjectOnGrid(characterView);
            // The model's cell position is converted to the isometric cell the presenter starts
            // from.
            var isometricCell = _cellMapPresenter.ToIsometricCell(characterModel.Position);
            // The bubble and sound presenters each get their own sub-view of the character view
            // and the same character model, then go into the main presenter's parameters.
            var bubblePresenter = _presenterFactory.CreateWithParam<CharacterBubblePresenter, ICharacterBubbleView, CharacterModel>(characterView.Bubble, characterModel);
            var soundPresenter = _presenterFactory.CreateWithParam<CharacterSoundPresenter, ICharacterSounds, CharacterModel>(characterView.Sounds, characterModel);
            var characterPresenterParam = new CharacterPresenterParameter(characterModel, _roomService.RoomModel, 
                isometricCell, DisposeToken, bubblePresenter, soundPresenter);
            var characterPresenter = _presenterFactory.CreateWithParam<ICharacterPresenter, ICharacterView, CharacterPresenterParameter>(characterView, characterPresenterParam);
            AddCharacterPresenterEventListeners(characterPresenter);
            // Listeners are attached before ResendStates, so replayed states reach
            // OnCharacterStateChanged.
            characterPresenter.ResendStates();
            return characterPresenter;
        }


        //Misc
        private void OnCharacterStateChanged(string userId, CharacterState previousState, CharacterState currentState)
        {
            Log.Info($"Social lift. User:{userId} state changed from {previousState} to: {currentState}");
            // State changes for users missing from the room model are logged and not re-raised.
            if (!_roomService.RoomModel.IsUserExistInRoom(userId))
            {
                Log.Warn($"Social lift. OnCharacterStateChanged from {previousState} to {currentState}. But user {userId} hasn't found in the room.");
                return;
            }
            
            if (currentState == CharacterState.Standing)
            {
                // Update Model about the last character rotation direction (for example for Machine)
                var character = _roomService.RoomModel.Users[userId];
                if (_characterRepository.TryGet(userId, out ICharacterPresenter characterPresenter))
                {
                    // The builder starts from the stored model and sets the presenter's current
                    // direction; the result replaces the stored user model.
                    var model = new CharacterModelBuilder(character).WithDirection(characterPresenter.CharacterDirection)
                                                                    .Build();
                    _roomService.RoomModel.StoreUserModel(model);
                }
            }
            
            // Subscribers see every change for users in the room, whether or not a presenter was
            // found.
            CharacterStateChanged(userId, previousState, currentState);
        }

        //This is when the user has abandoned the machine (for example because of slots config changes) then we will up him by this method.
        private void GetUpFromMachineIfNeed()
        {
            var roomModel = _roomService.RoomModel;
            if (!roomModel.IsUserExistInRoom(_gameSession.UserId))
            {
                return;
            }

            var userModel = roomModel.Users[_gameSession.UserId];
            var cellContent = roomModel.GetCellContent(userModel.Position);
            // Only a slot machine cell triggers a move. The nearest random free position is
            // requested, and CellPosition.Empty means none was found.
            if (cellContent.ContentType == CellContentType.SlotMachine)
            {
                var freePosition = roomModel.GetNearestRandomFreePosition(userModel.Position, true);
                if (freePosition != CellPosition.Empty)
                {
                    // Not awaited; the move is requested and the method returns at once.
                    RequestChangeCurrentUserPosition(freePosition);
                }
                else
                {
                    Log.Warn($"RequestMovingOwnCharacterFromMachineToNearestFreePosition. Free position is not found.");
                }
            }
        }
                
        private void OnHallCellClicked(CellPosition position)
        {
            // Clicks are ignored while the current user sits at a slot machine or when the cell is
            // impassable; otherwise the clicked cell is requested as the new position.
            if(IsMachineOccupiedByOwnCharacter())
                return;
            
            if (!_roomService.RoomModel.IsPassableCell(position))
                return;
            
            RequestChangeCurrentUserPosition(position);
        }
        
        private bool IsMachineOccupiedByOwnCharacter()
        {
            // This also keeps the selection screen closed while the own character is at a machine.
            return _roomService.RoomModel.GetUserPositionContent(_gameSession.UserId).ContentType == CellContentType.SlotMachine;
        }
        
        private async Task MoveOrAddCharacter(CharacterModel character)
        {
            // An own character of Unknown type with no presenter opens the selection screen
            // instead of being added.
            if (character.IsOwnCharacter && character.CharacterType == CharacterType.Unknown &&
                !_characterRepository.IsExist(character.UserId))
            {
                ShowSelectionScreen(character.CharacterType);
                return;
            }

            await AddCharacterIfNeed(character);
            if (!IsControllerAlive) return;
            // A presenter found after the add is made visible; this covers freshly created, still
            // invisible ones.
            if (_characterRepository.TryGet(character.UserId, out var characterPresenter))
            {
                characterPresenter.SetVisibility(true);
            }            

            // The add may have been skipped or may have failed; with no presenter, nothing moves.
            if (!_characterRepository.IsExist(character.UserId))
            {
                return;
            }

            StartMovingCharacter(character, _characterRepository.Get(character.UserId));
        }

        private async void ShowSelectionScreen(CharacterType characterType)
        {
            // Opens the character selection controller over this view, passing the room service
            // and the current type, and waits for it to finish; the flag blocks re-entry until
            // then.
            if (!_characterSelectionScreenIsOpen && !IsMachineOccupiedByOwnCharacter())
            {
                _characterSelectionScreenIsOpen = true;
                await this.CreateAndAddController<SocialLiftCharacterSelectionController, Unit>(_controllerFactory,
                    base.OverlayFactory, cf => cf.CreateEx<SocialLiftCharacterSelectionController, Unit>(Unit.Nothing),
                    controller =>
                    {
                        controller.WithRoomService(_roomService, characterType);
                    }, null, ViewContext);
                _characterSelectionScreenIsOpen = false;
            }
        }
        
        private void StartMovingCharacter(CharacterModel character, ICharacterPresenter characterPresenter)
        {
            var path = character.Position;
            // The cell map is asked for a route between the presenter's current target cell and
            // the model's position, here named path; a null or empty route leaves the character
            // where it is.
            var target = characterPresenter.CurrentTargetCell.Position;
            var cells = _cellMapPresenter.GetPath(target, path);
            if (cells.IsNullOrEmpty()) return;
            
            var lastCell = _roomService.RoomModel.GetCellContent(target).ContentType;
            // The tap pointer appears only for the own character, and only when the model's
            // position is a hall cell and the presenter's current target cell is not a slot
            // machine.
            if (_roomService.RoomModel.GetCellContent(path).ContentType == CellContentType.Hall && 
                character.IsOwnCharacter &&
                lastCell != CellContentType.SlotMachine)
            {
                _cellMapPresenter.ShowTapingPointer(_cellMapPresenter.ToIsometricCell(character.Position).CenterPoint);
            }
            
            characterPresenter.UpdateNewPath(cells, true);
        }

        protected override void OnStop()
        {
            // Room and win service handlers are detached here; the cell click and presenter
            // handlers stay attached until OnDispose.
            _roomService.UserPositionHasChanged -= OnUserPositionHasChanged;
            _roomService.UserPositionIsOccupied -= OnUserPositionIsOccupied;
            _roomService.UserLeft -= OnUserLeft;
            _roomService.UserProfileUpdated -= OnUserProfileUpdated;
            
            _bigMegaWinService.BigMegaWinOccurredOverall -= OnBigMegaWinOccurred;
        }

        protected override void OnDispose()
        {
            RemoveUserEventListeners();
            // The repository is disposed only after the presenter listeners have been detached
            // from its entries.
            _characterRepository.Dispose();
        }
    }
}
