/*
 * Shows the retrigger popup whenever the state machine enters BeginFreeSpins with additional free
 * spins awarded. The handler is attached in OnStart and detached in OnStop. The popup comes from
 * the builder passed in through SetRetriggerPopupBuilder.
 */
using System;
using Core.UI;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;

namespace BRITEVEX.Machines.Games.Game480.Slot.Popups
{
    internal class CashSquadRetriggerFreeSpinsPopupComponent : SlotComponentBase
    {
        /// <summary>
        /// Must be set through SetRetriggerPopupBuilder before a retrigger occurs, because the
        /// popup creation lambda dereferences it.
        /// </summary>
        private IFreeSpinPopupBuilder _retriggerPopupBuilder;

        private readonly IOverlayFactory _loadingOverlayFactory;
        public CashSquadRetriggerFreeSpinsPopupComponent(IOverlayFactory loadingOverlayFactory)
        {
            _loadingOverlayFactory = loadingOverlayFactory;
        }

        #region protected

        protected override void OnStart()
        {
            base.OnStart();
            StateMachine.BeginFreeSpins.ParamedEntered += OnStartFreespins;
        }

        protected override void OnStop()
        {
            StateMachine.BeginFreeSpins.ParamedEntered -= OnStartFreespins;
            base.OnStop();
        }

        public void SetRetriggerPopupBuilder(IFreeSpinPopupBuilder builder)
        {
            _retriggerPopupBuilder = builder;
        }
        #endregion protected

        /// <summary>
        /// Fires on every BeginFreeSpins entry, and the detector compares the current and previous
        /// responses so that only an additional award shows a popup.
        /// </summary>
        private async void OnStartFreespins(SpinResponseEx current, SpinResponseEx previous)
        {
            var isAdditionalFreeSpins = new IsAdditionalFreeSpinsDetectorCommand(current, previous).GetCommandResult();

            if (isAdditionalFreeSpins)
            {
                // A deferred creation lambda is passed with the loading overlay factory, so the
                // popup is built inside CreateAndShowPopup; the backdrop is snapshot-based, faded
                // by 0.8 and scaled to the X component of the game view scale.
                await this.CreateAndShowPopup<SharingPopupResult, AbstractNode>(
                        _loadingOverlayFactory, 
                        () => _retriggerPopupBuilder.CreatePopup(MachinesUIFactory, current),
                        null,
                        ViewContext.ShowingBehaviors<AbstractNode>
                            .SnapshotBackShowingBehavior()
                            .ConfigureFade(settings => settings.FadeCoefficient = 0.8f)
                            .ConfigureScale(setting =>
                                setting.ScaleTo = GameViewContext.View.TransformModel.Scale.X));
            }
        }
    }
}
