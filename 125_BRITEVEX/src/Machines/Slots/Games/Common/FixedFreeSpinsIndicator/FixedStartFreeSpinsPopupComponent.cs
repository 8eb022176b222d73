/*
 * Shows the start-free-spins welcome popup when a spin begins free spins and waits until the popup
 * finishes. It then dispatches the events that show the free-spins indicator and switch to the
 * free-spins background. Only after that does it resume the paused state machine.
 */
using Core.Controllers.Infra.Events;
using Monosyne.Scene.V3;
using SF.Common.UI.ViewContext;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Params;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.MultiJokerComponents.TutorialPopups;
using BRITEVEX.Machines.Slots.MachinesStaticInfrastructure;
using BRITEVEX.SlotEventDispatcher;
using System;
using System.Threading;
using BRITEVEX.AutofacExtensions.Controllers;
using SF.Common.View;
using SF.Common.UI;
using Core.UI;

namespace BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator
{
    public class FixedStartFreeSpinsPopupComponent : SeparatedStartFreespinsPopupComponent
    {

        public FixedStartFreeSpinsPopupComponent(IOverlayFactory loadingOverlayFactory) : base(loadingOverlayFactory)
        {
        }

        /// <summary>
        /// This is async void, so callers cannot await it. The state machine stays paused until
        /// Resume at the end is reached. If the component is disposed or stopped while the popup is
        /// awaited, the method returns before Resume.
        /// </summary>
        protected override async void OnStartFreespins(SpinResponseEx current, SpinResponseEx previous)
        {
            if (BeginFreeSpins(current, previous))
            {
                // The popup fades with FadeCoefficient and scales to the view's current X scale.
                // Passing the default token means this call cannot itself be cancelled.
                await this.CreateAndShowPopup(_loadingOverlayFactory,
               () => CreateStartFreespinsPopup(current, previous),
               null,
               ShowingBehaviorHelper
               .ConfigureScale(
                   ShowingBehaviorHelper
                       .ConfigureFade(
                           ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior(),
                           s => s.FadeCoefficient = FadeCoefficient),
                   setting => setting.ScaleTo = GameViewContext.View.TransformModel.Scale.X),
               default(CancellationToken));

                if (DisposeToken.IsCancellationRequested || StopToken.IsCancellationRequested)
                {
                    return;
                }

                // The indicator is shown before the background switches, in that order.
                new DispatchMultipleEventCommand(GameEnvironment.SlotEventDispatcher,
                        new SimpleEventWithId("ShowFreeSpinsIndicator"),
                        new SimpleEventWithId("StartFreeSpinAfterClosedWelcomePopup"))
                    .Execute();
            }

            // This runs whether or not free spins began, so ordinary spins are not held.
            StateMachine.Resume();
        }
    }
}
