/*
 * Shows the start-of-free-spins popup when the state machine enters its BeginFreeSpins state, then
 * lets the state machine continue. The handler is attached in OnStart and detached in OnStop.
 * BeginFreeSpins decides whether a popup appears, and StateMachine.Resume runs after the popup
 * closes, or at once when no popup is shown.
 */
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Machines.Controllers.Infra;
using BRITEVEX.Machines.Controllers.Slots.PopupControllers;
using BRITEVEX.Machines.Controllers.Slots.PopupControllers.Lobby;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.UI.Popups;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents
{
    public class DefaultStartFreespinPopupComponent : SlotComponentBase
    {
        protected readonly IOverlayFactory _loadingOverlayFactory;

        public DefaultStartFreespinPopupComponent(IOverlayFactory loadingOverlayFactory)
        {
            _loadingOverlayFactory = loadingOverlayFactory;
        }

        protected override void OnInitialize()
        {
            SetViewContext(GlobalViewContext);
            // Clears the state's EnterAction once at initialization, before OnStart attaches the
            // ParamedEntered handler.
            StateMachine.BeginFreeSpins.EnterAction = null;
        }

        protected override void OnStart()
        {
            StateMachine.BeginFreeSpins.ParamedEntered += OnStartFreespins;
        }

        protected override void OnStop()
        {
            StateMachine.BeginFreeSpins.ParamedEntered -= OnStartFreespins;
        }

        protected virtual async void OnStartFreespins(SpinResponseEx current, SpinResponseEx previous)
        {
            if (BeginFreeSpins(current, previous))
            {
                // The snapshot-back showing behavior is scaled to the game view's horizontal
                // scale.
                await this
                        .CreateAndShowPopup(_loadingOverlayFactory, () => CreatePopup(current, previous), null,
                            ViewContext.ShowingBehaviorHelper.ConfigureScale(ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior(),
                                setting => { setting.ScaleTo = GameViewContext.View.TransformModel.Scale.X; }));
            }

            // Reached both when a popup was shown and when it was skipped.
            StateMachine.Resume();
        }

        protected virtual bool BeginFreeSpins(SpinResponseEx current, SpinResponseEx previous)
        {
            // True when TotalFreeSpins equals FreeSpins.Count (for example 10 and 10), or when a
            // previous response exists and its free spins are a gift. A null previous leaves only
            // the first test.
            return current.TotalFreeSpins == current.FreeSpins.Count ||
                   (previous != null && previous.FreeSpins.IsGift);
        }

        protected virtual PopupV3<Unit> CreatePopup(SpinResponseEx current, SpinResponseEx previous)
        {
            return MachinesUIFactory.CreateAndInitialize<StartFreeSpinPopup>().WithFreespinCount(current.FreeSpins.Count);
        }
    }
}
