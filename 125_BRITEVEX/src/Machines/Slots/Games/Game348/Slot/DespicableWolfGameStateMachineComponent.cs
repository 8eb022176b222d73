/*
 * Post-processes each spin response for this game before the rest of the code sees it. It decides
 * whether the response should be treated as a bonus, and it rewrites every icon 15 in the grid as
 * 23 or 24. _wasBonus starts from the start-game response when no spin has happened yet, becomes
 * true when the Bonus state is entered, and blocks a second bonus trigger on the next response.
 */
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Fsm;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.ProgressPanel.Obsolete;
using BRITEVEX.Machines.Slots.Components.SpinActivityNotification.CustomEventsHandling;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;

namespace BRITEVEX.Machines.Slots.Games.Game348.Slot
{
    internal class DespicableWolfGameStateMachineComponent : GameStateMachineComponent
    {
        private bool _wasBonus;

        public DespicableWolfGameStateMachineComponent(ServiceComponentsHolder serviceComponentsHolder, ICommandFactory commandFactory, FeatureManagerComponent featureManagerComponent) : base(serviceComponentsHolder, commandFactory, featureManagerComponent)
        {
        }

        protected override void OnStart()
        {
            base.OnStart();
            StateMachine.Bonus.Entering += SetWasBonus;
            if (StateMachine.MakeRequest.CurrentResponse == null)
            {
                // This only seeds the flag when MakeRequest has no current response yet.
                _wasBonus = StartGameResponse.IsBonus;
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            StateMachine.Bonus.Entering -= SetWasBonus;
        }

        private void SetWasBonus()
        {
            _wasBonus = true;
        }

        public override async Task<SpinResponseEx> DoRequest()
        {
            var response = await base.DoRequest();
            if (response != null)
            {
                // Earlier progress is read from MakeRequest.CurrentResponse and the target size
                // from the new response. Cells holding icon 16 are counted over all reels.
                var oldProgress = StateMachine.MakeRequest.CurrentResponse.GetProgressiveState().currentProgress;
                var progressiveState = response.GetProgressiveState();
                var scattersCount = response.ViewReels.Sum(r => r.Count(icon => icon == 16));
                
                // For example, progress 8 plus 2 counted cells against a size of 10 gives 10 >=
                // 10, so the event is dispatched and the response is marked as a bonus, unless
                // _wasBonus is already set.
                if (oldProgress + scattersCount >= progressiveState.progressiveSize && !_wasBonus)
                {
                    GameEnvironment.SlotEventDispatcher.Dispatch(new OldProgressiveFinishedEvent());
                    response.IsBonus = _wasBonus = true;
                }
                else
                {
                    // Any response that does not trigger clears the flag, so the guard covers only
                    // one response.
                    _wasBonus = false;
                }
                
                for (var i = 0; i < response.ViewReels.Count; i++)
                {
                    var reel = response.ViewReels[i];
                    for (var j = 0; j < reel.Count; j++)
                    {
                        // Random.Next(0, 2) returns 0 or 1, so each icon 15 becomes 23 or 24 with
                        // equal chance. This runs after the bonus check, which counts only icon
                        // 16.
                        if (reel[j] == 15)
                        {
                            reel[j] = _game.Random.Next(0, 2) == 0 ? 23 : 24;
                        }
                    }
                }
            }

            return response;
        }
    }
}
