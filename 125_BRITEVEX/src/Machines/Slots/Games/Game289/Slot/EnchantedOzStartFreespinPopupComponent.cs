/*
 * Shows the start-free-spins popup when the state machine enters BeginFreeSpins. The popup gets
 * the spin count, the multiplier and the minigame theme. For an additional award a sound node is
 * attached to the tickable tree while the popup is open. The state machine resumes after the popup
 * closes.
 */
using SF.Common.View;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using ReelsEngine.BaseGame.StateMachine;
using Monosyne.Actions.Instant;
using Monosyne.Actions.Interval;
using Monosyne.Core;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Components.Popups;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.UI.Panels;

namespace BRITEVEX.Machines.Slots.Games.Game289.Slot
{
    internal class EnchantedOzStartFreespinPopupComponent : AdditionalStartFreespinPopupComponent
    {
        private SoundPlayerNode _freeSpinsSound;
        public EnchantedOzStartFreespinPopupComponent(IOverlayFactory loadingOverlayFactory) : base(loadingOverlayFactory)
        {
        }

        protected override void OnStart()
        {
            StateMachine.BeginFreeSpins.ParamedEntered += OnStartFreespins;
            // The first SoundPlayerNode under "reels_free_spin" is taken, so indexing [0] throws
            // if that node has no sound player. The lookup runs when the component starts, before
            // any BeginFreeSpins entry can reach the handler.
            _freeSpinsSound = GameEnvironment.RootScene
                .FindById("reels_free_spin")
                .FindByType<SoundPlayerNode>()[0];
        }

        protected override void OnStop()
        {
            StateMachine.BeginFreeSpins.ParamedEntered -= OnStartFreespins;
        }

        protected override async void OnStartFreespins(SpinResponseEx current, SpinResponseEx previous)
        {
            var isAdditionalFreespins = IsAdditionalFreespins(current, previous);

            // The sound node is added to the tickable tree only for additional awards and removed
            // after the popup is awaited, so it runs only while that popup is open.
            if (isAdditionalFreespins)
            {
                GameEnvironment.TickableObject.AddChild(_freeSpinsSound);
            }

            await this.CreateAndShowPopup<Monosyne.Unit, AbstractNode>(_loadingOverlayFactory, () =>
                MachinesUIFactory.CreateAndInitialize<EnchantedOzStartFreeSpinPopup>()
                 .WithFreespinCount(CalculateFreeSpinsQuantity(current, previous))
                    .WithMultiplier(current.FreeSpinsMultiplier)
                .WithParams(current.MinigameId, isAdditionalFreespins));

            if (isAdditionalFreespins)
            {
                GameEnvironment.TickableObject.RemoveChild(_freeSpinsSound);
            }

            // Resume is called after the popup whatever its result, so the free spins always
            // proceed.
            StateMachine.Resume();
        }
    }
}
