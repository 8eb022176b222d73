/*
 * Keeps the room's slot-machine widgets in line with the room model. On start it creates one
 * presenter per machine cell, each given its index. The enabled, selected and indication states
 * are then recomputed whenever the room service reports joins, leaves, moves, occupied positions
 * or indication changes. Selecting a machine locks all machines and asks the service to move the
 * own user to that machine's cell. A change-floor tooltip is shown when every machine is taken and
 * the own user is not seated, and ReInit rebinds the room events and redraws.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SocialLift.Api.Models.Join;
using BRITEVEX.SocialLift.Api.Models.PositionOccupied;
using BRITEVEX.SocialLift.Character.Model;
using BRITEVEX.SocialLift.Room.CellMap.Model;
using BRITEVEX.SocialLift.Room.Model;
using BRITEVEX.SocialLift.Room.View.Contract;
using BRITEVEX.SocialLift.Room.View.Presenter;
using BRITEVEX.SocialLift.Service;

namespace BRITEVEX.SocialLift.Room.SlotMachine.Controller
{
    public class SlotMachinesController : ControllerBase
    {
        private readonly IPresenterFactory _presenterFactory;
        private readonly IGameSession _gameSession;
        private readonly string _ownUserId;

        private ISocialLiftRoomService _roomService;
        private ISocialLiftMachinesView _machinesView;
        private ISocialLiftChangeFloorTooltipPresenter _changeFloorTooltipPresenter;
        /// <summary>
        /// Starts as an empty array, so the loops in OnStop and the handlers do nothing before
        /// OnStart fills it.
        /// </summary>
        private ISocialLiftMachinePresenter[] _machinePresenters = new ISocialLiftMachinePresenter[0];

        /// <summary>
        /// Uses the user id cached at construction; IsOwnCharacterOccupiedMachine makes the same
        /// test but reads the id from the session.
        /// </summary>
        private bool IsOwnUserPlayingMachine
        {
            get
            {
                var cellContent = _roomService.RoomModel.GetUserPositionContent(_ownUserId);
                return cellContent.ContentType == CellContentType.SlotMachine;
            }
        }

        /// <summary>
        /// True when the model lists no free machine.
        /// </summary>
        private bool IsAllMachinesOccupied => _roomService.RoomModel.GetFreeMachines().Length == 0;

        public SlotMachinesController([NotNull] IPresenterFactory presenterFactory, [NotNull] IGameSession gameSession,
            [NotNull] SlotMachinesControllerParameters parameters)
        {
            _presenterFactory = presenterFactory;
            _gameSession = gameSession;
            _ownUserId = gameSession.UserId;
            _roomService = parameters.RoomService;
            _machinesView = parameters.MachinesView;
            _changeFloorTooltipPresenter = parameters.ChangeFloorTooltipPresenter;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // The presenters are created before any subscription, because the handlers index
            // _machinePresenters by machine id.
            CreateAndAddMachinePresenters();
            // This join handler is not part of Subscribe. It removes itself after the first
            // accepted join, ReInit's Unsubscribe also removes it, and Subscribe does not add it
            // back.
            _roomService.UserJoinAccepted += OnUserJoinAccepted;
            Subscribe();
            // Sets the tooltip state for the room as it is at start.
            CheckVacancies();
        }

        private void CreateAndAddMachinePresenters()
        {
            // Presenter i is created with index i, and the handlers index this array directly by a
            // cell's Id.
            _machinePresenters = new ISocialLiftMachinePresenter[_roomService.RoomModel.MachineCells.Length];

            for (var i = 0; i < _machinePresenters.Length; i++)
            {
                ISocialLiftMachinePresenter presenter = _presenterFactory
                    .CreateWithParam<ISocialLiftMachinePresenter, ISocialLiftMachinesView, int>(_machinesView, i);

                presenter.MachineSelected += OnMachineSelected;
                _machinePresenters[i] = presenter;
            }
        }

        public void ReInit()
        {
            // Unsubscribing first keeps the handlers from being attached twice when ReInit runs
            // while they are already subscribed.
            Unsubscribe();
            Subscribe();
            UpdateMachinesView();
            // Indications are redrawn with false as the second ShowIndication argument, while
            // UpdateIndications passes true.
            ReInitIndications();
        }

        private void Subscribe()
        {
            _roomService.UserLeft += OnUserLeft;
            _roomService.UserPositionIsOccupied += OnUserPositionIsOccupied;
            _roomService.UserPositionHasChanged += OnUserPositionHasChanged;
            _roomService.MachineIndicationHasChanged += UpdateIndications;
        }

        private void Unsubscribe()
        {
            // Removing a handler that was never added is a no-op for C# events, so this is
            // harmless even if only some handlers are attached.
            if (_roomService != null)
            {
                _roomService.UserJoinAccepted -= OnUserJoinAccepted;
                _roomService.UserLeft -= OnUserLeft;
                _roomService.UserPositionIsOccupied -= OnUserPositionIsOccupied;
                _roomService.UserPositionHasChanged -= OnUserPositionHasChanged;
                _roomService.MachineIndicationHasChanged -= UpdateIndications;
            }
        }

        private void OnUserJoinAccepted(SocialLiftUserJoinModel model)
        {
            _roomService.UserJoinAccepted -= OnUserJoinAccepted;
            UpdateMachinesByCurrentModel();
        }

        private void OnUserPositionHasChanged([NotNull] string userId)
        {
            // The move is ignored if the model no longer holds the user.
            if (!_roomService.RoomModel.IsUserExistInRoom(userId))
            {
                return;
            }

            CellContent cell = _roomService.RoomModel.GetUserPositionContent(userId);

            // The machine the user left is not known here, so all machines are recomputed from
            // the model; a user sitting down then takes that one machine.
            UpdateMachinesView();
            if (cell.ContentType == CellContentType.SlotMachine)
            {
                // This is done after the full refresh, so the refresh cannot re-enable the machine
                // the user just took.
                _machinePresenters[cell.Id].DisableMachine();
            }

            CheckVacancies();
        }

        private void OnUserLeft([NotNull] CharacterModel characterModel)
        {
            // The cell is looked up from the leaving character's position.
            CellContent cell = _roomService.RoomModel.GetCellContent(characterModel.Position);

            // A freed machine is re-enabled only when the own user is not seated, because a seated
            // own user keeps every machine disabled.
            if (cell.ContentType == CellContentType.SlotMachine && !IsOwnCharacterOccupiedMachine())
            {
                _machinePresenters[cell.Id].EnableMachine();
            }

            CheckVacancies();
        }

        private void OnUserPositionIsOccupied(SocialLiftUserPositionOccupiedModel model)
        {
            CellContent cell = _roomService.RoomModel.GetCellContent(model.Position);

            // Only a taken machine cell triggers a redraw; occupied hall cells leave the machines
            // as they are.
            if (cell.ContentType == CellContentType.SlotMachine)
            {
                // Any selection is dropped before enabled states and indications are rebuilt from
                // the model.
                UnselectAllMachines();
                UpdateMachinesByCurrentModel();
            }
        }

        private void UpdateMachinesByCurrentModel()
        {
            UpdateMachinesView();
            UpdateIndications();
        }

        private void UpdateMachinesView()
        {
            // While the own user sits at a machine, every machine is disabled regardless of which
            // ones are occupied.
            if (IsOwnCharacterOccupiedMachine())
            {
                foreach (ISocialLiftMachinePresenter presenter in _machinePresenters)
                {
                    presenter.DisableMachine();
                }

                return;
            }

            var occupiedMachines = _roomService.RoomModel.GetOccupiedMachines();

            foreach (ISocialLiftMachinePresenter presenter in _machinePresenters)
            {
                // Otherwise a machine is enabled exactly when its id is missing from the occupied
                // list.
                if (occupiedMachines.Contains(presenter.MachineId))
                {
                    presenter.DisableMachine();
                }
                else
                {
                    presenter.EnableMachine();
                }
            }
        }

        private bool IsOwnCharacterOccupiedMachine()
        {
            // Reads the user id from the session on each call instead of using the cached
            // _ownUserId.
            CellContent content = _roomService.RoomModel.GetUserPositionContent(_gameSession.UserId);
            return content.ContentType == CellContentType.SlotMachine;
        }

        /// <summary>
        /// Runs as an event handler; it returns to the caller at the await, and the move finishes
        /// later.
        /// </summary>
        private async void OnMachineSelected(int machineId)
        {
            // Every machine is disabled and only the chosen one is marked selected, so no second
            // choice can be made while the move is pending.
            foreach (var presenter in _machinePresenters)
            {
                if (presenter.MachineId == machineId)
                {
                    presenter.SelectMachine();

                    presenter.DisableMachine();
                }
                else
                {
                    presenter.UnselectMachine();
                    presenter.DisableMachine();
                }
            }

            CellPosition pos = _roomService.RoomModel.GetSlotMachineCell(machineId);
            // The controller's DisposeToken is passed along with the target cell of the chosen
            // machine.
            await _roomService.ChangeCurrentUserPosition(pos, base.DisposeToken);
        }

        private void UnselectAllMachines()
        {
            _machinePresenters.Each(presenter => presenter.UnselectMachine());
        }

        public void ShowSpinningAnimation(int machineId)
        {
            // An unknown id is ignored: FirstOrDefault yields null and the null-conditional call
            // does nothing.
            var machinePresenter =
                _machinePresenters.FirstOrDefault(p => p.MachineId == machineId);
            machinePresenter?.StartSpinningAnimation();
        }

        private void UpdateIndications()
        {
            // Indications are left as they are while the own user is seated.
            if (IsOwnCharacterOccupiedMachine())
            {
                return;
            }

            var indications = GetIndications();
            _machinePresenters.Each(presenter =>
                presenter.ShowIndication(indications[presenter.MachineId], true));
        }

        private void ReInitIndications()
        {
            var indications = GetIndications();
            _machinePresenters.Each(presenter =>
                presenter.ShowIndication(indications[presenter.MachineId], false));
        }

        private MachineIndicationType[] GetIndications()
        {
            // Holds one entry per machine cell, indexed by machine id. A machine with no model
            // entry gets MachineIndicationType value 0.
            MachineIndicationType[] indications = new MachineIndicationType[_roomService.RoomModel.MachineCells.Length];

            for (int i = 0; i < indications.Length; i++)
            {
                var modelIndication =
                    _roomService.RoomModel.MachineIndication.FirstOrDefault(a => a.MachineId == i);
                // The model and view use separate enum types, so the value is converted through
                // its integer; for example, model value 2 becomes MachineIndicationType 2.
                indications[i] = (MachineIndicationType) (modelIndication != null ? (int) modelIndication.IndicationType : 0);
            }

            return indications;
        }

        private void CheckVacancies()
        {
            // The tooltip shows only when the own user is not at a machine and none is free. A
            // seated own user hides it even in a full room.
            if (!IsOwnUserPlayingMachine && IsAllMachinesOccupied)
            {
                _changeFloorTooltipPresenter.ShowChangingFloorTooltip(false);
            }
            else
            {
                _changeFloorTooltipPresenter.HideChangingFloorTooltip(false);
            }
        }

        protected override void OnStop()
        {
            // Only the presenters' selection handlers are detached here; the room service handlers
            // are removed in OnDispose.
            foreach (var presenter in _machinePresenters)
            {
                presenter.MachineSelected -= OnMachineSelected;
            }
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }
    }
}
