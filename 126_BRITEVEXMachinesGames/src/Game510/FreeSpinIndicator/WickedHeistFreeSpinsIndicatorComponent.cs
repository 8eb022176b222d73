/*
 * Keeps the free-spins counter panel in step with the game state. On initialize it looks up a
 * scene node by id and searches inside it for a bitmap text counter. On start it subscribes to the
 * free-spin entering and end-of-free-spins exited events, and on stop it unsubscribes from both.
 * While free spins are active, each indicator update writes the free-spin count from the response
 * and switches the panel between singular and plural states. When the counter was not found,
 * updates fall back to the base behaviour.
 */
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Games.Game510.FreeSpinIndicator
{
    class WickedHeistFreeSpinsIndicatorComponent : CustomFreeSpinsIndicatorWithSingularComponent
    {
        private ControlNode _freeSpinsIndicatorPanel;
        private BitmapTextNode _freeSpinsCounter;
        
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _freeSpinsIndicatorPanel = GameEnvironment.RootScene.FindById<ControlNode>("additionalElements");

            if (_freeSpinsIndicatorPanel != null)
            {
                // The counter is only searched for when the panel exists, so a non-null counter
                // implies a non-null panel, which the call to ToState in UpdateIndicator relies
                // on.
                _freeSpinsCounter = _freeSpinsIndicatorPanel.BfSearch<BitmapTextNode>("fs_counter");
            }
        }

        protected override void OnStart()
        {
            base.OnStart();

            StateMachine.EndOfFreeSpins.Exited += EndOfFreeSpins_Exited;
            StateMachine.FreeSpin.Entering += FreeSpins_OnEntering;
        }
        
        protected override void OnStop()
        {   
            base.OnStop();

            StateMachine.EndOfFreeSpins.Exited -= EndOfFreeSpins_Exited;
            StateMachine.FreeSpin.Entering -= FreeSpins_OnEntering;
        }
        
        protected override void UpdateIndicator(SpinResponseEx response)
        {
            if (_freeSpinsCounter != null)
            {
                // When the counter exists but free spins are not active, nothing is updated and
                // the base is not called either.
                if(GameEnvironment.SlotState.IsFreespins)
                {
                    _freeSpinsCounter.ChangeText(response.FreeSpins.Count.ToString());
                    // A count of 1 selects "spin"; a count of 3 or 0 selects "spins".
                    _freeSpinsIndicatorPanel.ToState(response.FreeSpins.Count == 1 ? "spin" : "spins");
                }
            }
            else
            {
                base.UpdateIndicator(response);
            }
        }

		private void FreeSpins_OnEntering()
		{
			// These handlers do nothing when the panel is missing.
			_freeSpinsIndicatorPanel?.ToState("spins");
		}

		private void EndOfFreeSpins_Exited()
		{
			// Returns the panel to its "default" state once the end-of-free-spins state has been
			// left, undoing the "spins" state set on entering free spins.
			_freeSpinsIndicatorPanel?.ToState("default");
		}

    }
}
