/*
 * Extends the game state machine component for free spins. After each request it marks a gift
 * response whose free-spin count has grown as a beginning, and no longer as a scatter. While the
 * component is running, entering free-spin recovery, gift-spin recovery or begin-gift-spins
 * resumes the state machine right away.
 */
using System.Threading.Tasks;
using BRITEVEX.Machines.Slots.Components;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Networking.Model;
// using BRITEVEX.Machines.Slots.Engines.Empire.ReelConfig; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;

namespace BRITEVEX.Machines.Slots.GameComponents.StateMachineComponents
{
    internal class FreeSpinsGameStateMachineComponent : GameStateMachineComponent
    {
        public FreeSpinsGameStateMachineComponent(
            ServiceComponentsHolder serviceComponentsHolder,
            ICommandFactory commandFactory,
            FeatureManagerComponent featureManagerComponent
            )
                : base(serviceComponentsHolder, commandFactory, featureManagerComponent)
        {
        }

        /// <summary>
        /// Only a non-null result is checked, against the response that MakeRequest currently
        /// holds, which is the one from before this request.
        /// </summary>
        public override async Task<SpinResponseEx> DoRequest()
        {
            var result = await base.DoRequest();

            if (result != null)
            {
                var prevResult = StateMachine.MakeRequest.CurrentResponse;

                // For example, a previous count of 3 and a gift result with 5 sets IsScatter to
                // false and IsBegin to true. An equal or lower count leaves the result unchanged.
                if (result.FreeSpins.IsGift && result.FreeSpins.Count > prevResult.FreeSpins.Count)
                {
                    result.IsScatter = false;
                    result.FreeSpins.IsBegin = true; // Mark response as processed as free spins events
                }
            }

            return result;
        }

        /// <summary>
        /// These states do nothing of their own here, so resuming on entry moves the state machine
        /// straight through them.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            StateMachine.FreeSpinRecovery.Entered += StateMachine.Resume;
            StateMachine.GiftSpinRecovery.Entered += StateMachine.Resume;
            StateMachine.BeginGiftSpins.Entered += StateMachine.Resume;
        }

        /// <summary>
        /// The handlers are removed in reverse order before the base stop runs.
        /// </summary>
        protected override void OnStop()
        {
            StateMachine.BeginGiftSpins.Entered -= StateMachine.Resume;
            StateMachine.GiftSpinRecovery.Entered -= StateMachine.Resume;
            StateMachine.FreeSpinRecovery.Entered -= StateMachine.Resume;

            base.OnStop();
        }
    }
}
