/*
 * Publishes the Stories holder id for the mission panel at initialization and reacts to free-spin
 * state changes. Entering free spins, directly or through recovery, publishes BeginFreeSpins, and
 * leaving the end-of-free-spins state publishes EndFreeSpins. Both paths then show or hide the
 * holder node when the spin's free-spins mode is in the configured list. The setters must run
 * before initialization and start, because the values are read there.
 */
using System.Linq;
using EventBus;
using EventBus.Extensions;
using ReelsEngine.BaseGame;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common;

namespace BRITEVEX.Machines.Slots.Components.Stories
{
    public class StoriesPanelComponent : SlotComponentBase
    {
        private readonly IEventBusPublisher _eventBusPublisher;
        /// <summary>
        /// Starts as an empty string, so SetHolderId has to be called before OnInitialize or the
        /// published DTO carries no id.
        /// </summary>
        private string _storiesHolderId;
        private int[] _freeSpinsModeIds;

        public StoriesPanelComponent(IEventBusPublisher eventBusPublisher)
        {
            _eventBusPublisher = eventBusPublisher;
            _storiesHolderId = string.Empty;
            // An empty list means ChangePanelVisibilityByFsMode never touches the holder.
            _freeSpinsModeIds = System.Array.Empty<int>();
        }

        public void SetHolderId(string holderId)
        {
            _storiesHolderId = holderId;
        }

        public void SetFreeSpinsModeIds(params int[] modeIds)
        {
            _freeSpinsModeIds = modeIds;
        }


        protected override void OnInitialize()
        {
            // передается для открытия бокового меню миссий
            _eventBusPublisher.SerializeAndPublish("BRITEVEX.StoriesSlot", "MissionPanelHolder", new MissionPanelHolderDto() {HolderId = _storiesHolderId});

        }

        protected override void OnStart()
        {
            StateMachine.FreeSpinRecovery.ParamedEntered += OnBeginFreeSpins;
            StateMachine.BeginFreeSpins.ParamedEntered += OnBeginFreeSpins;
            StateMachine.EndOfFreeSpins.ParamedExited += OnEndFreeSpins;
        }

        protected override void OnStop()
        {
            StateMachine.FreeSpinRecovery.ParamedEntered -= OnBeginFreeSpins;
            StateMachine.BeginFreeSpins.ParamedEntered -= OnBeginFreeSpins;
            StateMachine.EndOfFreeSpins.ParamedExited -= OnEndFreeSpins;
        }

        private void OnBeginFreeSpins(SpinResponseEx current, SpinResponseEx previous)
        {
            _eventBusPublisher.PublishSimple("BRITEVEX.StoriesSlot", "BeginFreeSpins");
            ChangePanelVisibilityByFsMode(current);
        }

        private void OnEndFreeSpins(SpinResponseEx current, SpinResponseEx previous)
        {
            _eventBusPublisher.PublishSimple("BRITEVEX.StoriesSlot", "EndFreeSpins");
            ChangePanelVisibilityByFsMode(current);
        }

        /// <summary>
        /// The holder is visible only when the next spin will be regular. For example, with mode 3
        /// configured, it is hidden while mode 3 free spins continue and shown again once
        /// EndOfFreeSpins reports that the next spin is regular. Modes not in the list leave
        /// visibility unchanged.
        /// </summary>
        private void ChangePanelVisibilityByFsMode(SpinResponseEx current)
        {
            if (_freeSpinsModeIds.Contains(current.Spin.FreeSpinsModeId))
            {
                var holder = GameEnvironment.RootScene.FindById<Monosyne.Scene.V3.ContainerNode>(_storiesHolderId);
                holder.Visible = current.Spin.NextSpinWillBeRegular;
            }
        }
    }
}
