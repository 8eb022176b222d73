/*
 * Plays a sound node during the begin-free-spins state by parenting it to the environment's
 * tickable object when the state is entered and removing it when the state exits. The node is the
 * first SoundPlayerNode under the container whose id is SoundName, and it is looked up once at
 * initialization.
 */
using System.Linq;
using SF.Common.View;
using BRITEVEX.Machines.SlotsTime;
using BRITEVEX.Machines.UI.Popups;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents
{
    class TickableAdditionalStartFreespinPopupComponent : AdditionalStartFreespinPopupComponent
    {
        private SoundPlayerNode _soundToPlay;
        /// <summary>
        /// Must name the container before OnInitialize runs; if no container matches, _soundToPlay
        /// stays null.
        /// </summary>
        public string SoundName { get; set; }

        public TickableAdditionalStartFreespinPopupComponent(IOverlayFactory loadingOverlayFactory) : base(loadingOverlayFactory)
        {
            SoundName = string.Empty;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            var container = GameEnvironment.RootScene.FindById<ContainerNode>(SoundName);
            if (container != null)
            {
                this._soundToPlay = container.FindByType<SoundPlayerNode>().FirstOrDefault();
            }

        }

        protected override void OnStart()
        {
            // Entering and Exited are paired, so the node is removed each time the
            // begin-free-spins state ends and added again on the next entry.
            StateMachine.BeginFreeSpins.Entering += AddSoundToTickable;
            StateMachine.BeginFreeSpins.Exited += RecoverSoundOnTickable;
            base.OnStart();
        }

        protected override void OnStop()
        {
            StateMachine.BeginFreeSpins.Entering -= AddSoundToTickable;
            StateMachine.BeginFreeSpins.Exited -= RecoverSoundOnTickable;
            base.OnStop();
        }

        private void AddSoundToTickable()
        {
            GameEnvironment.TickableObject.AddChild(_soundToPlay);
        }

        private void RecoverSoundOnTickable()
        {
            GameEnvironment.TickableObject.RemoveChild(_soundToPlay);
        }
    }
}
