/*
 * Starts free spins by playing an art-engine animation instead of a popup. After the animation
 * ends, it resumes the state machine and dispatches the events that show the free-spins indicator
 * and switch the background. When no art engine is supplied, it does the same steps immediately.
 */
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Components.Params;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.MultiJokerComponents.TutorialPopups;
using BRITEVEX.Machines.Slots.MachinesStaticInfrastructure;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.Machines.Networking.Model;
using Monosyne.Scene.V3;
using SF.Common.View;

namespace BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator
{
    public class StartFixedFreespinsPopupForSlotEngineAnimationComponent : SeparatedStartFreespinsPopupComponent
    {
        private readonly ArtEngineComponent ArtMainEngine;
        protected readonly AnimationPlayerComponent AnimationPlayerComponent;


        public StartFixedFreespinsPopupForSlotEngineAnimationComponent(IOverlayFactory loadingOverlayFactory, AnimationPlayerComponent animationPlayerComponent, ArtEngineComponent artMainEngine = null) : base(loadingOverlayFactory)
        {
            ArtMainEngine = artMainEngine;
            AnimationPlayerComponent = animationPlayerComponent;
        }

        protected override void OnStartFreespins(SpinResponseEx current, SpinResponseEx previous)
        {
            if (BeginFreeSpins(current, previous))
            {
                // Additional spins play "OnStartRespins"; a fresh start plays "OnStartFreespins".
                var popup = IsAdditionalFreespins(current, previous) ? "OnStartRespins" : "OnStartFreespins";

                // Without an art engine there is nothing to wait for, so the state machine resumes
                // and the events fire at once.
                if (ArtMainEngine == null)
                {
                    StateMachine.Resume();
                    if (!AnimationPlayerComponent.StopToken.IsCancellationRequested)
                    {
                        Next();
                    }
                    return;
                }

                // The callback runs once the animation finishes. The state machine resumes before
                // the stop check, so a stopped animation player still unblocks the state machine
                // but skips the events.
                AnimationPlayerComponent.PlayAnimationAndSubscribe(popup,
                    ArtMainEngine.BuildAnimation(popup),
                    id =>
                    {
                        StateMachine.Resume();
                        if (AnimationPlayerComponent.StopToken.IsCancellationRequested)
                        {
                            return;
                        }
                        Next();
                    });
            }
        }

        /// <summary>
        /// Checks this component's own tokens, separately from the animation player's token checked
        /// by callers. The indicator is shown before the background event is sent.
        /// </summary>
        void Next()
        {
            if (DisposeToken.IsCancellationRequested || StopToken.IsCancellationRequested)
            {
                return;
            }

            new DispatchMultipleEventCommand(GameEnvironment.SlotEventDispatcher,
                    new SimpleEventWithId("ShowFreeSpinsIndicator"),
                    new SimpleEventWithId("StartFreeSpinAfterClosedWelcomePopup"))
                .Execute();
        }



    }
}
